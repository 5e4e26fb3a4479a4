using UnityEngine;

public class localize_begin : MonoBehaviour {

	public GameObject touchstartObj;
	public Sprite localCN_touchstart;


	// Use this for initialization
	void Start ()
	{
		// Only Simplified Chinese swaps; other languages keep the scene's sprite.
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			touchstartObj.GetComponent<SpriteRenderer> ().sprite = localCN_touchstart;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
