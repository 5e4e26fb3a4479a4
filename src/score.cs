/*
 * On scoreEvent, shows the cube component's score with one digit sprite per direct child, ones
 * digit first.
 */
using UnityEngine;

public class score : MonoBehaviour {
    public Sprite[] numberSprs;
    public Sprite numberBG;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void scoreEvent()
    {
        GameObject obj = GameObject.Find("cube");
        cube cubeSc = obj.GetComponent<cube>();
        set(cubeSc.score);
    }

    void set(int number)
    {
        SpriteRenderer[] numbers = gameObject.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < numbers.Length; i++)
        {
            if (numbers[i].transform.parent != transform)
                continue;
            // Once number reaches 0, renderers after index 0 are skipped and keep their old
            // sprite. Example: 305 over four slots writes 5, 0 and 3 and leaves the fourth alone.
            if (number <= 0 && i > 0)
                continue;
            numbers[i].sprite = numberSprs[number % 10];
            number = number / 10;
        }
    }
}
