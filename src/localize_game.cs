/*
 * Once, at Start, swaps three sprites for Simplified Chinese versions when the device language is
 * Simplified Chinese; otherwise the scene's own sprites stay.
 */
using UnityEngine;

public class localize_game : MonoBehaviour {

	public GameObject levelObj;
	public GameObject nextObj;
	public GameObject secondObj;

	public Sprite localCN_level;
	public Sprite localCN_next;
	public Sprite localCN_second;


	// Use this for initialization
	void Start ()
	{
		// Traditional Chinese does not match this check and keeps the default sprites.
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			levelObj.GetComponent<SpriteRenderer> ().sprite = localCN_level;
			nextObj.GetComponent<SpriteRenderer> ().sprite = localCN_next;
			secondObj.GetComponent<SpriteRenderer> ().sprite = localCN_second;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
