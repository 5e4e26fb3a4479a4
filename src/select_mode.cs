/*
 * Holds five preset rule sets in a static array, and modemap turns each mode enum into its slot in
 * that array. Start fills the presets through initmode and applies classic, then hooks
 * select_blocks.modeEvent and select_rule.ruleEvent onto changeModeEvent. On mouse release, Update
 * finds the touched child sprite by its object name and sets tetris.curMode. setmode then copies
 * that preset into the shared cube.property, and the event lets the other panels repaint from it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SimpleJSON;

//设置状态下当前页面逻辑代码
//这个脚本是　select　场景下　当前模式的选择
public class select_mode : MonoBehaviour {

	const float modemoveMin = -6.0f;
	const float modemoveMax = -4.0f;

	//声音
	public GameObject audioObj;
	audioSc audiosc;

	//触摸处理框
	public GameObject touchRectObj;

	//选中框
    public GameObject modeframeObj;
    
    /// <summary>
    /// Shows the mode's name sprite; textSprs and localCN_textSprs are indexed by the same slot
    /// number as modelist.
    /// </summary>
    public GameObject modetextObj;
    public Sprite[] textSprs;
    public Sprite[] localCN_textSprs;
    
    //类型表
    Dictionary<tetris.ModeIndex, int> modemap = new Dictionary<tetris.ModeIndex, int> ();

    //类型数组
    static tetris.sCubeProperty[] modelist = new tetris.sCubeProperty[]
    {
    	new tetris.sCubeProperty(),
        new tetris.sCubeProperty(),
        new tetris.sCubeProperty(),
        new tetris.sCubeProperty(),
        new tetris.sCubeProperty()
    };

    //event　changemode
    public delegate void changeModeDelegate();
    /// <summary>
    /// Raised in Update only after setmode has copied the preset, so handlers read the new
    /// cube.property values.
    /// </summary>
    public event changeModeDelegate changeModeEvent;

	// Use this for initialization
    void Start () {
    	audiosc = audioObj.GetComponent<audioSc> ();

        // Runs before addEvent, so the initial copy of the classic preset raises no event.
        initmode();

        addEvent();
	}
     
	//初始化　类型
	private void initmode() {

		// modelist is static: empty its lists so that each visit adds every piece once.
		foreach (tetris.sCubeProperty p in modelist) { p.blocktypes.Clear (); p.blocktyperands.Clear (); }

		//classic
		modemap.Add (tetris.ModeIndex.MI_CLASSIC, 0);

		// Piece codes use the same numbering as getblock in select_blocks.
		int[] classicType = new int[] {
			11, 12, 13, 14, 15, 16, 17
		};
        // Presets set only their piece lists here; direction, changetype and the other rule fields
        // keep what sCubeProperty() gives them.
        modelist[modemap[tetris.ModeIndex.MI_CLASSIC]].blocktypes.AddRange(classicType);

        //#4
        modemap.Add(tetris.ModeIndex.MI_FOUR, 1);
        
		int[] fourType = new int[] {
            1, 2, 3, 4,
			11, 12, 13, 14,
			15, 16, 17
		};
        modelist[modemap[tetris.ModeIndex.MI_FOUR]].blocktypes.AddRange(fourType);

        //#5
        modemap.Add(tetris.ModeIndex.MI_FIVE, 2);
        
        int[] fiveType = new int[] {
            1, 
			11, 12, 13, 14, 15, 16, 17,
            21, 22, 24,
            27
        };
        modelist[modemap[tetris.ModeIndex.MI_FIVE]].blocktypes.AddRange(fiveType);
        
        //#full
        modemap.Add(tetris.ModeIndex.MI_FULL, 3);
        
        int[] fullType = new int[] {
			1, 2, 3, 4,				
			11, 12, 13, 14, 15, 16, 17,
			21, 22, 23, 24, 25, 26, 27,
            28, 29, 30, 31, 32, 33, 34, 35,
            36, 37 
        };

        //随机几率(数组) 选择方块
        int[] fullTypeRands = new int[] {
            1, 1, 1, 1,
            3, 3, 3, 3, 3, 3, 3,
            1, 1, 1, 1, 1, 1, 1,
            1, 1, 1, 1, 1, 1, 1, 1,
            1, 1 
        };
        modelist[modemap[tetris.ModeIndex.MI_FULL]].blocktypes.AddRange(fullType);
        // Only the full preset gets weights, so the other presets copy an empty blocktyperands
        // list.
        modelist[modemap[tetris.ModeIndex.MI_FULL]].blocktyperands.AddRange(fullTypeRands);

        //#custom
        modemap.Add(tetris.ModeIndex.MI_CUSTOM, 4);
        
        //设置当前模式
        tetris.curMode = tetris.ModeIndex.MI_CLASSIC;
        // Slot 4 for custom gets no codes, so choosing custom copies an empty piece list for
        // select_blocks to build on.
        setmode(tetris.curMode);
	}

	//设置方块当前模式
    private void setmode (tetris.ModeIndex mi) {
        
        // The range check keeps the slot inside the five-entry modelist.
        int index = modemap[mi];
        if (index >= modelist.Length || index < 0)
            return;

	    // The frame moves onto the index-th child renderer, so the order of child sprites must
	    // match the slot numbers.
	    SpriteRenderer[] obj = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
         
        //设置框	    
	    modeframeObj.transform.position = obj[index].transform.position;
        
        //设置
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            // Simplified Chinese uses localCN_textSprs and any other language uses textSprs; a
            // slot past the array's end leaves the previous text sprite showing.
            if (index < localCN_textSprs.Length)
            {
                modetextObj.GetComponent<SpriteRenderer>().sprite = localCN_textSprs[index];
            }
        }else
        {
            if (index < textSprs.Length)
            {
                modetextObj.GetComponent<SpriteRenderer>().sprite = textSprs[index];
            }
        }

        //设置不同模式的　方块　类型　方向
        tetris.sCubeProperty mode = modelist[index];
        // Copies the preset's rule fields into the shared cube.property that select_rule and
        // select_blocks read.
        cube.property.direction = mode.direction;
        cube.property.changetype = mode.changetype;
        cube.property.riselinetime = mode.riselinetime;
        cube.property.riselinenumber = mode.riselinenumber;
        cube.property.bGhost = mode.bGhost;
        cube.property.rotateDir = mode.rotateDir;
        
        // The lists are cleared and refilled rather than reassigned, so cube.property never shares
        // a list with the static preset, and toggling pieces in custom mode leaves modelist
        // unchanged.
        cube.property.blocktypes.Clear();
        cube.property.blocktypes.AddRange(mode.blocktypes);
        cube.property.blocktyperands.Clear();
        cube.property.blocktyperands.AddRange(mode.blocktyperands);
	}
    
    //添加事件
    private void addEvent()
    {
        // 添加mode界面　多个块切换事件
        GameObject blocksObj = GameObject.Find("blocks");
        // Each panel is looked up by name; if one is not found, its handler is simply not
        // attached.
        if (null != blocksObj)
        {
            select_blocks blocksSc = blocksObj.GetComponent<select_blocks>();
            changeModeEvent += blocksSc.modeEvent;
        }

        // 添加mode界面　规则设置
        GameObject ruleObj = GameObject.Find("rule");
        if (null != ruleObj)
        {
            select_rule ruleSc = ruleObj.GetComponent<select_rule>();
            changeModeEvent += ruleSc.ruleEvent;
        }
    }
    
	// Update is called once per frame
	void Update () {
	   if (!Input.GetMouseButtonUp(0)) 
            return;
        
        SpriteRenderer[] objSRs = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
        for(int i=0; i<objSRs.Length; i++)
        {
            if (true == tetris.touchMouseRect(objSRs[i].gameObject, 0.7f, 0.7f))
            {
                string name = objSRs[i].gameObject.name;
                // A touched child whose name matches none of these keeps the current mode, but
                // setmode and the event still run and reapply that mode's preset.
                if (name == "classic")
                    tetris.curMode = tetris.ModeIndex.MI_CLASSIC;
                else if (name == "four")
                    tetris.curMode = tetris.ModeIndex.MI_FOUR;
                else if (name == "five")
                    tetris.curMode = tetris.ModeIndex.MI_FIVE;
                else if (name == "full")
                    tetris.curMode = tetris.ModeIndex.MI_FULL;
                else if (name == "custom")
                    tetris.curMode = tetris.ModeIndex.MI_CUSTOM;
                 
                //重新设置当前页面内容
                setmode(tetris.curMode);

                // mode改变事件
                if (changeModeEvent != null) {
                    changeModeEvent();
                }

                audiosc.playbutton1();

                // Stops at the first hit so one release changes the mode once.
                break;
            }
        }

	}
}
