/*
 * A press inside this object's touch area starts the game: it plays a sound and hands loadscene to
 * the camera's game_trans.end as a callback. loadscene picks the game scene from tetris.curStyle,
 * which select_style sets.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.SceneManagement;

//开始
public class select_start : MonoBehaviour {

    //声音
    public GameObject audioObj;
    audioSc audiosc;

	// Use this for initialization
	void Start () {
        audiosc = audioObj.GetComponent<audioSc>();
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (tetris.touchMouseRect(this.gameObject, 2.0f, 0.75f))
            {
                audiosc.playbutton5();
                
                game_trans trans = Camera.main.GetComponent<game_trans>();
                trans.end(loadscene);
            }
        }        
    }
    void loadscene()
    {
        // Styles 0 to 4 each map to one game scene; any other value loads nothing.
        switch (tetris.curStyle)
        {
            case 0:
                SceneManager.LoadScene("game_gameboy");
                break;
            case 1:
                SceneManager.LoadScene("game_model");
                break;
            case 2:
                SceneManager.LoadScene("game_light");
                break;
            case 3:
                SceneManager.LoadScene("game_pencil");
                break;
            case 4:
                SceneManager.LoadScene("game_trapezoid");
                break;
        }
    }
}
