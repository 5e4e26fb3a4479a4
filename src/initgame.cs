using UnityEngine;
using UnityEngine.SceneManagement;

public class initgame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This scene exists only to jump to the title scene at startup.
		SceneManager.LoadScene("begin");
	}
}
