/*
 * Shows cube.curLevel as sprite digits on this object's direct children, refreshed on start and
 * whenever upLevelEvent is called.
 */
using UnityEngine;

public class level : MonoBehaviour {
	private const float posDelta = 1f;
	public Sprite[] numberSprs = new Sprite[10];
	public Sprite numberBG;

	Vector3 oriPos;
	// Use this for initialization
	void Start ()
	{
		oriPos = transform.position;
		upLevelEvent();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void upLevelEvent () {
		// The cube is looked up by name on every call.
		cube cubescript = GameObject.Find("cube").GetComponent<cube>();

		set(cubescript.curLevel);
	}

	/// <summary>
	/// bInv true makes the digit renderers transparent and false restores white.
	/// </summary>
	void invisibleNumber(bool bInv = true) {
		SpriteRenderer[] numbers = gameObject.GetComponentsInChildren<SpriteRenderer>();
		
		for(int i = 0; i < numbers.Length; i ++) {
			if(numbers[i].transform.parent != transform) {
				continue;
			}
			if(bInv) {
				numbers[i].color = Color.clear;
			}
			else {
				numbers[i].color = Color.white;
			}
		}
	}

	/// <summary>
	/// Visibility is reset first, then digits are written least significant first. Array positions
	/// 0 and 1 are never blanked, so level 7 shows 7 then 0, read as 07.
	/// </summary>
	void set(int number) {
		invisibleNumber(false);
		SpriteRenderer[] numbers = gameObject.GetComponentsInChildren<SpriteRenderer>();

		for(int i = 0; i < numbers.Length; i ++) {
			if(numbers[i].transform.parent != transform) {
				continue;
			}
			if(number <= 0 && i > 1) {
				numbers[i].sprite = numberBG;
			}
			else {
				numbers[i].sprite = numberSprs[number % 10];
				number /= 10;
			}
		}
	}
}
