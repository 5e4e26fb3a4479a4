using UnityEngine;

public class trapezoid_bg : MonoBehaviour {
	public GameObject rectObj;
	// Use this for initialization
	void Start () {
		// Spawns 20 copies at random points within x ±4, y ±8, each with its own animation speed.
		for (int i = 0; i < 20; i++) {
			GameObject obj = Instantiate (rectObj);
			obj.transform.position = new Vector3 (Random.Range (-4.0f, 4.0f), Random.Range (-8.0f, 8.0f));
			obj.GetComponent<Animator> ().speed = Random.Range (0.5f, 2);
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
