using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//返回首页
public class select_home : MonoBehaviour {

    //声音
    public GameObject audioObj;
    /// <summary>
    /// Cached from audioObj in Start; Update uses it, so audioObj must carry an audioSc component.
    /// </summary>
    audioSc audiosc;

	// Use this for initialization
	void Start () {
        audiosc = audioObj.GetComponent<audioSc>();
	}

    // Update is called once per frame
    void Update()
    {
        //手指触摸
        if (Input.touchCount > 0)
        {
            // Reads only the most recently added touch, as a tap when it ends.
            Touch touch = Input.GetTouch(Input.touchCount - 1);
            if (touch.phase == TouchPhase.Ended)
            {
                // The hit box is scaled by 2.0 by 0.75, the same as the start and next buttons.
                if (tetris.touchTouchRect(this.gameObject, 2.0f, 0.75f))
                {
                    audiosc.playbutton3();
                    
                    // The game_trans on the main camera calls loadscene at the end of its
                    // transition, so the camera must carry that component.
                    game_trans trans = Camera.main.GetComponent<game_trans>();
                    trans.end(loadscene);
                }
            }
        }
        
        //鼠标点击
        else if (Input.GetMouseButtonUp(0))
        {
            // A mouse release is checked when there is no touch, so this works on desktop and a
            // touch that also fires a mouse event counts once.
            if (tetris.touchMouseRect(this.gameObject, 2.0f, 0.75f))
            {
                audiosc.playbutton3();
                
                game_trans trans = Camera.main.GetComponent<game_trans>();
                trans.end(loadscene);
            }
        }
	}

    void loadscene()
    {
        SceneManager.LoadScene("begin");
    }
}
