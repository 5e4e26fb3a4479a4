/*
 * Shows a number with one digit sprite per direct child, the first child holding the ones digit.
 * upLevelEvent skips the update once curLevel is at or past the last index of levelist, and
 * otherwise shows curLayerUnder minus layerCount.
 */
using UnityEngine;

public class next : MonoBehaviour {
    public Sprite[] numberSprs;
    public Sprite numberBG;

    // Use this for initialization
    void Start()
    {
        upLevelEvent();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void upLevelEvent()
    {
        GameObject cubeObj = GameObject.Find("cube");
        cube cubeSc = cubeObj.GetComponent<cube>();
        if (cubeSc.curLevel >= cubeSc.levelist.Count - 1)
            return;
        int number = cubeSc.curLayerUnder - cubeSc.layerCount;
        set(number);
    }

    void set(int number)
    {
        SpriteRenderer[] numbers = gameObject.GetComponentsInChildren<SpriteRenderer>();
        bool first = true;
        for (int i = 0; i < numbers.Length; i++)
        {
            if (numbers[i].transform.parent != transform)
                continue;
            // The first slot always gets a digit, so 0 shows as a single zero, and slots after the
            // digits run out get numberBG. Example: 42 over three slots gives 2, 4, then numberBG.
            if (number <= 0 && !first)
                numbers[i].sprite = numberBG;
            else
            {
                numbers[i].sprite = numberSprs[number % 10];
                number = number / 10;
            }
            first = false;
        }
    }
}
