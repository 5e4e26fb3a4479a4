using UnityEngine;

public class Btn_pause : MonoBehaviour {

    audioSc audiosc;
    public GameObject setObj;
    cube cubeSc;
    void Start()
    {
        cubeSc = GameObject.Find("cube").GetComponent<cube>();
        audiosc = GameObject.Find("audio").GetComponent<audioSc>();
    }

    // Update is called once per frame
    void Update()
    {
        // A touch already handled this frame blocks the pause button, and an open settings panel
        // makes it ignore input.
        if (tetris.bDotouch)
            return;
        if (setObj.activeSelf)
            return;
        if (Input.touchCount > 0)
        {
            // Only the last touch counts, and only when it lifts, so a drag across the button also
            // triggers it.
            if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended)
            {
                if (tetris.touchTouchRect(gameObject, 1f, 1f))
                {
                    tetris.bDotouch = true;
                    cubeSc.pauseCube();
                    setObj.SetActive(true);
                    audiosc.playbutton1();
                }
            }
        }

        // Mouse release covers the editor and desktop when there is no touch; unlike touch it does
        // not set the shared handled flag.
        else if (Input.GetMouseButtonUp(0) && tetris.touchMouseRect(gameObject, 1f, 1f))
        {
            cubeSc.pauseCube();
            setObj.SetActive(true);
            audiosc.playbutton1();
        }
        // Android's back key pauses too, except once the game is over.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape) && (cubeSc.state_cube != cube.CUBESTATE.CS_OVER))
        {
            cubeSc.pauseCube();
            setObj.SetActive(true);
            audiosc.playbutton1();
        }
    }
}
