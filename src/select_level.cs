/*
 * Lets the player pick a difficulty from two rows of buttons and stores it in tetris.curDifficult,
 * moving levelframe over the chosen button. A speed button at index i stores i, and a feature
 * button stores i + 100, so the two ranges are told apart by value.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

//设置状态下当前页面逻辑代码
//这个脚本是　select　场景下　当前难度（速度）的选择
public class select_level : MonoBehaviour {
    
    //声音
    public GameObject audioObj;
    audioSc audiosc;
    
    //框
    public GameObject levelframe;
    
    //速度难度数组
	public GameObject[] speedupLevel;
    //纵横难度数组
    public GameObject[] featureLevel;

	// Use this for initialization
	void Start () {
        audiosc = audioObj.GetComponent<audioSc>();
        
        // Each visit starts at speed level 0; speedupLevel needs at least one entry for the next
        // line.
        tetris.curDifficult = 0;
        levelframe.transform.position = speedupLevel[0].transform.position;
	}
    
	// Update is called once per frame
	void Update () {
        if (!Input.GetMouseButtonDown(0))
            return;

        // 速度难度　可触摸
        for(int i=0; i<speedupLevel.Length; i++)
        {
            // Both loops run on the same press and each stops at its first hit, so a press inside
            // both rows ends on the feature value.
            if (tetris.touchMouseRect(speedupLevel[i]))
            {
                tetris.curDifficult = i; 
                levelframe.transform.position = speedupLevel[i].transform.position;
                audiosc.playbutton1();
                break;
            }
        }
        // 纵横难度　可触摸
        for(int i=0; i<featureLevel.Length; i++)
        {
            if (tetris.touchMouseRect(featureLevel[i]))
            {
                // Feature buttons are offset by 100, so featureLevel[2] stores 102.
                tetris.curDifficult = i + 100;
                levelframe.transform.position = featureLevel[i].transform.position;
                audiosc.playbutton1();
                break;
            }
        }
            
	}
}
