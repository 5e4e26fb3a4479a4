/*
 * A press inside this object's touch area plays a sound and switches pages by showing styleObj and
 * hiding modeObj. Nothing happens while styleObj is unassigned.
 */
using UnityEngine;

public class select_next : MonoBehaviour {

    public GameObject styleObj;
    public GameObject modeObj;

    //声音
    public GameObject audioObj;
    audioSc audiosc;

	// Use this for initialization
	void Start () {
        audiosc = audioObj.GetComponent<audioSc>();
	}
     
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown (0))
        {
	        if(tetris.touchMouseRect(this.gameObject, 2.0f, 0.75f))
	        {
                if(styleObj != null)
                {
                    audiosc.playbutton4();
                    
                    styleObj.SetActive (true);
            	    modeObj.SetActive (false);
                }
	        }
        }
	}
}
