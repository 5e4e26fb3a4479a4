using UnityEngine;

public class adapter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// 0.5625 is 9:16 portrait, width over height, e.g. 1080/1920.
		Camera.main.aspect = 0.5625f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
