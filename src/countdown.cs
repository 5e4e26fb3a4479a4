/*
 * Shows a number on a row of digit sprites, using the counters of the "cube" object.
 */
using UnityEngine;

public class countdown : MonoBehaviour {

	public GameObject[] numberObjs;
	public Sprite numberBG;
	public Sprite[] numberSprs;

    public GameObject infinityObj;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void countdownEvent_riseline()
    {
        cube cubeSc = GameObject.Find("cube").GetComponent<cube>();
        set(cubeSc.curRisetime);
    }

    public void countdownEvent_disappear()
    {
        // Reactivates the object in case an earlier call hid it.
        if (false == gameObject.activeSelf)
            gameObject.SetActive(true);
        cube cubeSc = GameObject.Find("cube").GetComponent<cube>();
        // A positive time shows its digits and -1 shows the infinity object. Zero or any other
        // negative value hides the whole display.
        if (cubeSc.curDisappearTime > 0)
            set(cubeSc.curDisappearTime);
        else if(cubeSc.curDisappearTime == -1)
        {
            for (int i = 0; i < numberObjs.Length; i++)
            {
                numberObjs[i].SetActive(false);
            }
            if (infinityObj != null)
                infinityObj.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Fills slots from the lowest digit up, starting with numberObjs[0], and shows numberBG once
	/// the number runs out. With 47 and three slots: 7, 4, background. With 0, every slot shows the
	/// background. Digits beyond the slot count are dropped.
	/// </summary>
	void set(int number)
	{
		for (int i=0; i<numberObjs.Length; i++)
		{
			if (number <= 0)
			{
				numberObjs[i].GetComponent<SpriteRenderer>().sprite = numberBG;
			}
			else
			{
				numberObjs[i].GetComponent<SpriteRenderer>().sprite = numberSprs[number % 10];
				number /= 10;
			}
		}
	}
}
