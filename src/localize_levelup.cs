using UnityEngine;

public class localize_levelup : MonoBehaviour {

	public Sprite CNspr;
	// Use this for initialization
	void Start () {
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			// Swaps this object's own renderer, so it needs a SpriteRenderer.
			GetComponent<SpriteRenderer> ().sprite = CNspr;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
