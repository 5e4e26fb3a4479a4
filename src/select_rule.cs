/*
 * Shows the game rules held in cube.property as icons, and lets the player edit them only in
 * custom mode. ruleEvent, raised by select_mode after a mode change, repaints every icon from the
 * new values. On release, touchRule flips the touched rule and uses setRule's flags to repaint
 * only that icon.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

//控制规则
public class select_rule : MonoBehaviour {

    public GameObject obj_rotateDir;
    public GameObject obj_direction;
    public GameObject obj_riseline;
	public GameObject obj_shift;
	public GameObject obj_changetype;
     
    /// <summary>
    /// Icon sprites for each rule come in pairs, one for each value.
    /// </summary>
    public Sprite spr_CW;
    public Sprite spr_CCW;
    
    public Sprite spr_direction_down;
    public Sprite spr_direction_up;

    public Sprite spr_shift_no;
	public Sprite spr_shift_l;
    public Sprite spr_shift_r;

    public Sprite spr_rotatetype;
    public Sprite spr_transformtype;
    
    public Sprite spr_riseline_yes;
    public Sprite spr_riseline_no;

    //旋转方向 1=ccw 逆时针 0=cw 顺时针
    public int rotateDir;
    
    //方向 0=向下 1=向上
    public int direction;

    //转换类型 0=旋转 1=变形
    public int changetype;

    //下移类型 0=不下移 1=下移
    public int movetype;

    //积木块上升时间
    public int riselinetime;
  
    //积木块上升行数
    public int riselinenumber;
	 
	// Use this for initialization
	void Start () {
	 
	}

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonUp(0))
        {
            touchRule();
        }
	}

    // 设置某一个规则
    public void ruleEvent()
    {
        setRule();
    }
    /// <summary>
    /// Each flag chooses which icon to repaint; the defaults repaint all of them, as ruleEvent
    /// needs after a mode change.
    /// </summary>
    private void setRule(bool bRotateDir=true, 
                    bool bDirection=true,
                    bool bRiseline=true,
                    bool bShift=true,
                    bool bChangetype=true)
    {
        //设置旋转方向
        if (bRotateDir)
        {
            // A rotateDir of 0 shows the CW icon; any other value shows CCW.
            if (cube.property.rotateDir == 0)
            {
                obj_rotateDir.GetComponent<SpriteRenderer>().sprite = spr_CW;
            }
            else
            {
                obj_rotateDir.GetComponent<SpriteRenderer>().sprite = spr_CCW;
            }
        }

        //设置积木下降方向
        if (bDirection)
        {
            if (cube.property.direction == 0)
            {
                obj_direction.GetComponent<SpriteRenderer>().sprite = spr_direction_down;
            }
            else
            {
                obj_direction.GetComponent<SpriteRenderer>().sprite = spr_direction_up;
            }
        }

        //设置积木上升事件
        if (bRiseline)
        {
            // The rise-line icon shows yes for any positive riselinetime, so the time, not
            // riselinenumber, decides it.
            if (cube.property.riselinetime > 0)
            {
                obj_riseline.GetComponent<SpriteRenderer>().sprite = spr_riseline_yes;
            }
            else
            {
                obj_riseline.GetComponent<SpriteRenderer>().sprite = spr_riseline_no;
            }
        }

        //设置积木变形类型
        if (bChangetype)
        {
            if (cube.property.changetype == 0)
            {
                obj_changetype.GetComponent<SpriteRenderer>().sprite = spr_rotatetype;
            }
            else
            {
                obj_changetype.GetComponent<SpriteRenderer>().sprite = spr_transformtype;
            }
        }
    }

    //选规则
    private void touchRule()
    {
        // 仅选择模式 可触摸
        if (tetris.curMode != tetris.ModeIndex.MI_CUSTOM)
            return;
        
        // Only the touched rule's flag becomes true, so setRule repaints just that icon, and a
        // miss repaints nothing.
        bool bRotateDir = false;
        bool bDirection = false;
        bool bRiseLine = false;
        bool bShift =  false;
        bool bChangetype = false;
        
        // The first hit in this chain wins.
        if (tetris.touchMouseRect(obj_rotateDir))
        {
            bRotateDir = true;
            // Toggles between 0 and 1; any other value stays as it is, but its icon is still
            // repainted.
            if (cube.property.rotateDir == 0)
                cube.property.rotateDir = 1;
            else if (cube.property.rotateDir == 1)
                cube.property.rotateDir = 0;
        }else if (tetris.touchMouseRect(obj_direction))
        {
            bDirection = true;
            if(cube.property.direction == 0)
                cube.property.direction = 1;
            else if (cube.property.direction == 1)
                cube.property.direction = 0;            
        }else if (tetris.touchMouseRect(obj_riseline))
        {
            bRiseLine = true;
            // Switches between off (0) and 30; a zero or negative time counts as off and becomes
            // 30.
            if(cube.property.riselinetime <= 0)
                cube.property.riselinetime = 30;
            else
                cube.property.riselinetime = 0;
        }else if (tetris.touchMouseRect(obj_changetype))
        {
            bChangetype = true;
            if (cube.property.changetype == 0)
                cube.property.changetype = 1;
            else if (cube.property.changetype == 1)
                cube.property.changetype = 0;
        }
        
        //刷新
        setRule(bRotateDir, bDirection, bRiseLine, bShift, bChangetype);
    }
}
