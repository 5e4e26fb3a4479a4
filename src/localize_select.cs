/*
 * Once, at Start, swaps the sprites of four menu objects for Simplified Chinese versions when the
 * device language is Simplified Chinese, leaving other languages with the scene's sprites.
 */
using UnityEngine;

public class localize_select : MonoBehaviour {


	//NEXT, START, SPEED_UP, POWER_UP
	public GameObject nextObj;
	public GameObject startObj;
	public GameObject speedupObj;
	public GameObject featureObj;

	public Sprite localCN_next;
	public Sprite localCN_start;
	public Sprite localCN_speed;
	public Sprite localCN_feature;

	// Use this for initialization
	void Start () {
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			// Each target object needs a SpriteRenderer; otherwise GetComponent yields null and
			// the assignment throws.
			nextObj.GetComponent<SpriteRenderer> ().sprite = localCN_next;
			startObj.GetComponent<SpriteRenderer> ().sprite = localCN_start;
			speedupObj.GetComponent<SpriteRenderer> ().sprite = localCN_speed;
			featureObj.GetComponent<SpriteRenderer> ().sprite = localCN_feature;

		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
