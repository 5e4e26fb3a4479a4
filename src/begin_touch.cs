/*
 * On the title screen, a released touch over touchstartObj starts the game_trans transition and
 * the button sound, but only after the scene has run for one second. The transition's callback
 * then loads the "select" scene. On Android the back key quits the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class begin_touch : MonoBehaviour {

	public GameObject audioObj;
	audioSc audiosc;
	public GameObject touchstartObj;

	bool bEnd;

    float totaltime;
	// Use this for initialization
	void Start () {
		audiosc = audioObj.GetComponent<audioSc>();
	}
	
	// Update is called once per frame
	void Update () {
        // Counting stops at 1 because the value only serves as the one-second gate.
        if (totaltime < 1)
            totaltime += Time.deltaTime;

		if (bEnd)
			return;

		touch();
	}

	void begintransit()
	{
		game_trans obj = GetComponent<game_trans>();
		obj.end(loadscene);
	}

	void loadscene()
	{
        SceneManager.LoadScene("select");
	}

	void touch()
	{
		if (tetris.bDotouch)
			return;

		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended)
			{
                // Any released touch sets the shared handled flag, even one outside the button.
                tetris.bDotouch = true;
                if (tetris.touchTouchRect(touchstartObj, 3f, 1.5f) && totaltime > 1)
				{
					// Blocks further touches once the transition has started.
					bEnd = true;
					begintransit();
					audiosc.playbutton5();
				}
			}
		}

        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
