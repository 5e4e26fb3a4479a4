/*
 * Lets the player choose a visual style. Pressing the i-th entry of styleBtns stores i in
 * tetris.curStyle, shows the preview showSprs[i] and moves selframe onto that button. Start
 * defaults to style 1, so both arrays need at least two entries.
 */
using UnityEngine;

//样式选择
public class select_style : MonoBehaviour {
	
	 //声音
    public GameObject audioObj;
    audioSc audiosc;
    
    //背景图
    public Sprite[] showSprs;
    public GameObject showObj;
    
    //样式按钮
    public GameObject[] styleBtns;
    
    //选中框
    public GameObject selframe;

	// Use this for initialization
	void Start () {
	    audiosc = audioObj.GetComponent<audioSc>();
        
        tetris.curStyle = 1;
        showObj.GetComponent<SpriteRenderer>().sprite = showSprs[1];
        selframe.transform.position = styleBtns[1].transform.position;
        
        addEvent();        
	}

    private void addEvent()
    {
    
    }

	// Update is called once per frame
    void Update () {
	    if (!Input.GetMouseButtonDown (0)) 
	        return;

        for (int i = 0; i < styleBtns.Length; i++)
        {
            if (true == tetris.touchMouseRect(styleBtns[i]))
            {
                tetris.curStyle = i;
                // A button with no preview sprite still sets curStyle but leaves the preview and
                // the frame where they were.
                if (i < showSprs.Length)
                {
                    showObj.GetComponent<SpriteRenderer>().sprite = showSprs[i];
                    selframe.transform.position = styleBtns[i].transform.position;
                }
                
                audiosc.playbutton1();
                
                // Stops at the first hit so one press selects one style.
                break;
            }
        }
    }
}
