using UnityEngine;

/// <summary>
/// Back button that swaps the style panel for the mode panel.
/// </summary>
public class select_back : MonoBehaviour {
    public GameObject styleObj;
    public GameObject modeObj;
    public GameObject audioObj;

    private audioSc audiosc;
    // Use this for initialization
    void Start () {
        audiosc = audioObj.GetComponent<audioSc>();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0)
        {
            // Only the most recent touch is checked, and only when it ends, so an action fires
            // once per release.
            if (Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Ended)
            {
                if (tetris.touchTouchRect(gameObject, 0.64f, 0.64f))
                {
                    audiosc.playbutton3();
                    styleObj.SetActive(false);
                    modeObj.SetActive(true);
                }
            }
        }

        // Mouse path for the editor and desktop, read when there is no touch, so a tap that also
        // reports the mouse counts once.
        else if (Input.GetMouseButtonUp(0))
        {
            if (tetris.touchMouseRect(gameObject, 0.64f, 0.64f))
            {
                audiosc.playbutton3();
                styleObj.SetActive(false);
                modeObj.SetActive(true);
            }
        }
    }
}
