/*
 * Sets the game screen's mode and difficulty labels once at startup. It uses the Simplified
 * Chinese sprites when the system language is Simplified Chinese and the default sprites
 * otherwise.
 */
using UnityEngine;

public class game_title : MonoBehaviour
{
    public Sprite[] modeSprs;
    public Sprite speedupSpr;
    public Sprite featureSpr;
    public GameObject modeObj;
    public GameObject difficultyObj;

    public Sprite[] localCN_modeSprs;
    public Sprite localCN_speedupSpr;
    public Sprite localCN_featureSpr;

    void Start()
    {
        SpriteRenderer sprRender = modeObj.GetComponent<SpriteRenderer>();
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            // tetris.curMode is cast to its integer value to index the array, so sprite order must
            // follow the ModeIndex values.
            sprRender.sprite = localCN_modeSprs[(int)tetris.curMode];
            // Difficulty below 100 shows the speed-up label and 100 to 199 the feature label. At
            // 200 or more the difficulty sprite keeps whatever the scene set.
            if (tetris.curDifficult < 100)
            {
                difficultyObj.GetComponent<SpriteRenderer>().sprite = localCN_speedupSpr;
            }
            else if (tetris.curDifficult < 200)
            {
                difficultyObj.GetComponent<SpriteRenderer>().sprite = localCN_featureSpr;
            }
        }
        else
        {
            sprRender.sprite = modeSprs[(int)tetris.curMode];
            if (tetris.curDifficult < 100)
            {
                difficultyObj.GetComponent<SpriteRenderer>().sprite = speedupSpr;
            }
            else if (tetris.curDifficult < 200)
            {
                difficultyObj.GetComponent<SpriteRenderer>().sprite = featureSpr;
            }
        }
    }

    void Update()
    {
    }
}
