/*
 * Shows the saved high score for tetris.curMode as sprite digits on this object's direct children;
 * an unmatched mode leaves the digits unchanged.
 */
using UnityEngine;

public class highScore : MonoBehaviour {

	public Sprite[] numberSprs = new Sprite[10];
	public Sprite numberBG;

	void Start () {
		if(tetris.curMode == tetris.ModeIndex.MI_CLASSIC) {
			sethigh(tetris.data.highScore_classic);
		}
		else if(tetris.curMode == tetris.ModeIndex.MI_FOUR) {
			sethigh(tetris.data.highScore_four);
		}
		else if(tetris.curMode == tetris.ModeIndex.MI_FIVE) {
			sethigh(tetris.data.highScore_five);
		}
		else if(tetris.curMode == tetris.ModeIndex.MI_FULL) {
			sethigh(tetris.data.highScore_full);
		}
		else if(tetris.curMode == tetris.ModeIndex.MI_CUSTOM) {
			sethigh(tetris.data.highScore_custom);
		}
	}

	/// <summary>
	/// Digits are written least significant first in GetComponentsInChildren order. Once the number
	/// runs out, later positions after index 0 get numberBG, so 305 becomes 5, 0, 3, then blanks.
	/// </summary>
	void sethigh(int number) {
		SpriteRenderer[] numbers = gameObject.GetComponentsInChildren<SpriteRenderer>();
		
		for(int i = 0; i < numbers.Length; i ++) {
			if(numbers[i].transform.parent != transform) {
				continue;
			}
			if(number <= 0 && i > 0) {
				numbers[i].sprite = numberBG;
			}
			else {
				numbers[i].sprite = numberSprs[number % 10];
				number /= 10;
			}
		}
	}
}
