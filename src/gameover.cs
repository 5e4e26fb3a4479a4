/*
 * Fills the game-over panel from the scene's cube component. It shows the score, the stored best
 * for the current mode, a new-record badge, lines cleared and the level, plus mode and difficulty
 * sprites, with Simplified Chinese art when the system language is Simplified Chinese. Start swaps
 * label sprites, caches audioSc, then fills the values, and OnEnable turns on the camera blur.
 * Tapping or clicking the end button plays a sound and hides the panel. It then fades out through
 * game_trans, whose callback loads the begin scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class gameover : MonoBehaviour
{
    public GameObject[] scoreNumbers;
    public GameObject[] highNumbers;
    public GameObject newRecord;
    public GameObject modeObj;
    public Sprite[] modeSprs;
    public GameObject difObj;
    public Sprite[] DifficultSprs;
    public GameObject[] lineNumbers;
    public GameObject[] levelNumbers;

    public Sprite[] numberSprs_score;
    public Sprite[] numberSprs_high;
    public Sprite[] numberSprs_number1;

    public GameObject endBtn;
    public Camera mainCamera;

    public GameObject audioObj;
    /// <summary>
    /// Fetched in Start and used by touchEnd for the button sound.
    /// </summary>
    audioSc audiosc;

    void Start () {
        localize();
        audiosc = audioObj.GetComponent<audioSc>();
        set();
	}

    void set()
    {
        cube c = GameObject.Find("cube").GetComponent<cube>();
        if(c==null)
        {
            return;
        }
        tetris.setNumber(c.score, ref scoreNumbers, numberSprs_score);

        int curHighScore = 0;
        // A mode without a case leaves curHighScore at 0, so any non-negative score shows the
        // badge.
        switch(tetris.curMode)
        {
            case tetris.ModeIndex.MI_CLASSIC:
                curHighScore = tetris.data.highScore_classic;
                break;
            case tetris.ModeIndex.MI_FOUR:
                curHighScore = tetris.data.highScore_four;
                break;
            case tetris.ModeIndex.MI_FIVE:
                curHighScore = tetris.data.highScore_five;
                break;
            case tetris.ModeIndex.MI_FULL:
                curHighScore = tetris.data.highScore_full;
                break;
            case tetris.ModeIndex.MI_CUSTOM:
                curHighScore = tetris.data.highScore_custom;
                break;
        }
        tetris.setNumber(curHighScore, ref highNumbers, numberSprs_high);
        // cube.gameover has already stored a better score as the best, so the badge shows when
        // this game's score is the stored best; this code saves nothing.
        if(curHighScore <= c.score)
        {
            newRecord.SetActive(true);
        }

        tetris.setNumber(c.layerCount, ref lineNumbers, numberSprs_number1);
        tetris.setNumber(c.curLevel, ref levelNumbers, numberSprs_number1);

        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            modeObj.GetComponent<SpriteRenderer>().sprite = localCN_modeSprs[(int)tetris.curMode];

            // Codes below 100 index the array directly, and codes from 100 map to value - 96 (100
            // gives 4, 101 gives 5). The array therefore holds low codes first and 100-based codes
            // from index 4.
            if (tetris.curDifficult < 100)
            {
                difObj.GetComponent<SpriteRenderer>().sprite = localCN_DifficultSprs[tetris.curDifficult];
            }
            else
            {
                difObj.GetComponent<SpriteRenderer>().sprite = localCN_DifficultSprs[tetris.curDifficult - 100 + 4];
            }
        }
        else
        {
            modeObj.GetComponent<SpriteRenderer>().sprite = modeSprs[(int)tetris.curMode];

            if (tetris.curDifficult < 100)
            {
                difObj.GetComponent<SpriteRenderer>().sprite = DifficultSprs[tetris.curDifficult];
            }
            else
            {
                difObj.GetComponent<SpriteRenderer>().sprite = DifficultSprs[tetris.curDifficult - 100 + 4];
            }
        }
    }

    void Update()
    {
        // Only the most recent touch is checked, and only in its Ended phase, so the button acts
        // on release.
        if (Input.touchCount > 0)
        {
            Touch lastTouch = Input.GetTouch(Input.touchCount - 1);
            if(lastTouch.phase==TouchPhase.Ended)
            {
                if (tetris.touchTouchRect(endBtn, 0.5f, 0.5f))
                {
                    touchEnd();
                }
            }
        }
        // Mouse is checked when there is no touch, so a click works in the editor and on desktop
        // and a tap that also reports the mouse counts once.
        else if (Input.GetMouseButtonUp(0))
        {
            if(tetris.touchMouseRect(endBtn, 0.5f, 0.5f))
            {
                touchEnd();
            }
        }
    }

    void touchEnd()
    {
        audiosc.playbutton3();

        // Deactivating the panel stops its Update, so further taps cannot start a second fade.
        gameObject.SetActive(false);

        game_trans trans = Camera.main.GetComponent<game_trans>();
        // loadscene runs when the fade-out finishes, switching to the begin scene.
        trans.end(loadscene);
    }

    void loadscene()
    {
        SceneManager.LoadScene("begin");
    }

    /// <summary>
    /// Runs each time the panel becomes active; the blur is enabled only if the camera has a
    /// BlurOptimized component.
    /// </summary>
    void OnEnable()
    {
        BlurOptimized bo = mainCamera.GetComponent<BlurOptimized>();
        if(bo!=null)
        {
            bo.enabled = true;
        }
    }

    public Sprite[] localCN_modeSprs;
    public Sprite[] localCN_DifficultSprs;
    public GameObject modetitle;
    public GameObject diftitle;
    public GameObject linetitle;
    public GameObject leveltitle;
    public Sprite localCN_modename;
    public Sprite localCN_difname;
    public Sprite localCN_linename;
    public Sprite localCN_levelname;
    public Sprite localCN_record;
    public Sprite localCN_end;
    /// <summary>
    /// Swaps only the title, badge and button sprites; the mode and difficulty value sprites are
    /// chosen in set. In other languages the scene's default sprites stay.
    /// </summary>
    void localize()
    {
        if(Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            modetitle.GetComponent<SpriteRenderer>().sprite = localCN_modename;
            diftitle.GetComponent<SpriteRenderer>().sprite = localCN_difname;
            linetitle.GetComponent<SpriteRenderer>().sprite = localCN_linename;
            leveltitle.GetComponent<SpriteRenderer>().sprite = localCN_levelname;
            newRecord.GetComponent<SpriteRenderer>().sprite = localCN_record;
            endBtn.GetComponent<SpriteRenderer>().sprite = localCN_end;
        }
    }
}
