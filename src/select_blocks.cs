/*
 * Manages the piece palette of the select screen, where every piece type has a scene object that
 * getblock maps from a numeric code. setmode paints the palette from the shared
 * cube.property.blocktypes list: it dims every child sprite to alpha 0.5, then relights the pieces
 * whose codes are listed. modeEvent reruns setmode when select_mode raises its change event, which
 * happens after it has copied a new preset into cube.property. On mouse release in the custom
 * mode, touchblock finds the touched piece and addblock toggles its code in the list and restyles
 * it. A button sound then plays.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

//控制所有方块变换
public class select_blocks : MonoBehaviour {
    
    //声音
    public GameObject audioObj;
    /// <summary>
    /// Looked up once in Start; touchblock plays a sound through it after every hit.
    /// </summary>
    audioSc audiosc;
    
    /// <summary>
    /// The single sprite every piece cell gets, whether selected or not; selection shows only
    /// through the material alpha, 1 for on and 0.5 for off.
    /// </summary>
    public Sprite defaultstyleSprs;
    
	/// <summary>
	/// Palette objects for codes 1 to 4 in getblock; each child SpriteRenderer under one of them is
	/// a cell that setblock restyles.
	/// </summary>
	public GameObject block_dot;
	public GameObject block_two;
	public GameObject block_three;
	public GameObject block_l3;
    
	/// <summary>
	/// Palette objects for codes 11 to 17 in getblock.
	/// </summary>
	public GameObject block_o;
    public GameObject block_i;
	public GameObject block_ll;
    public GameObject block_lr;
    public GameObject block_zl;
    public GameObject block_zr;
    public GameObject block_t;
    
	/// <summary>
	/// Palette objects for codes 21 to 27 in getblock.
	/// </summary>
	public GameObject block_cross;
    public GameObject block_bigl;
	public GameObject block_bigt;
	public GameObject block_n;
    public GameObject block_gunl;
    public GameObject block_gunr;
    public GameObject block_corner;
    
    /// <summary>
    /// Palette objects for codes 28 to 37 in getblock.
    /// </summary>
    public GameObject block_rectail_l;
	public GameObject block_rectail_r;
    public GameObject block_taill_l;
    public GameObject block_taill_r;
    public GameObject block_smallF_l;
	public GameObject block_smallF_r;
    public GameObject block_BigZ_l;
    public GameObject block_BigZ_r;
    public GameObject block_longZ_l;
	public GameObject block_longZ_r;

    public GameObject rule_direction;
    public GameObject rule_changetype;
    public GameObject rule_movetype;
    public GameObject rule_riseline;
    public GameObject rule_rotateDir;

	// Use this for initialization
	void Start () {
        // Set before any click can reach touchblock, which calls audiosc after a hit.
        audiosc = audioObj.GetComponent<audioSc>();
        // Paints the palette from whatever cube.property.blocktypes holds when this component
        // starts.
        setmode();
	}

    //----------------------------------
    //event
    //----------------------------------

    //mode改变
    public void modeEvent()
    {
        // Called through select_mode's changeModeEvent once the new preset's piece list is in
        // cube.property, so repainting here mirrors that list.
        setmode();
    }

	// Update is called once per frame
	void Update () {
        // Acts on button release; touchblock itself ignores the click unless the custom mode is
        // current.
        if (Input.GetMouseButtonUp(0))
        {
            touchblock();
        }
          
        for (int i = 0; i < cube.property.blocktypes.Count; i++)
        {
        }
	}


    private void rotateblock(GameObject block)
    {
        // Turns the block 90 degrees about its own position around the Z axis, so the turn stays
        // in the 2D screen plane.
        block.transform.RotateAround(block.transform.position, new Vector3(0, 0, 1), 90);
    }

    //设置当前页内容
    private void setmode()
    {
        //默认全不选中
        SpriteRenderer[] spri = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
        // Resets every SpriteRenderer under this object, not just the known pieces, so anything
        // not relit below stays dimmed.
        for (int i = 0; i < spri.Length; i++)
        {
            spri[i].sprite = defaultstyleSprs;
            spri[i].material.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
        }

        //设置选中
        for (int i = 0; i < cube.property.blocktypes.Count; i++)
        {
            // A code with no case in getblock comes back null there and is skipped by setblock, so
            // unknown codes leave the palette as it is.
            int type = cube.property.blocktypes[i];
            setblock(type);
        }
    }
    
    /// <summary>
    /// Maps a piece code to its palette object, using the same codes as touchblock and the preset
    /// lists in select_mode. Codes outside the table, such as 5 or 18, match no case and return
    /// null.
    /// </summary>
    private GameObject getblock(int index)
    {
        GameObject block = null;
        switch (index)
        {
            case 1:
                block = block_dot;
                break;
            case 2:
                block = block_two;
                break;
            case 3:
                block = block_three;
                break;
            case 4:
                block = block_l3;
                break;
            case 11:
                block = block_o;
                break;
            case 12:
                block = block_i;
                break;
            case 13:
                block = block_ll;
                break;
            case 14:
                block = block_lr;
                break;
            case 15:
                block = block_zl;
                break;
            case 16:
                block = block_zr;
                break;
            case 17:
                block = block_t;
                break;
            case 21:
                block = block_cross;
                break;
            case 22:
                block = block_bigl;
                break;
            case 23:
                block = block_bigt;
                break;
            case 24:
                block = block_n;
                break;
            case 25:
                block = block_gunl;
                break;
            case 26:
                block = block_gunr;
                break;
            case 27:
                block = block_corner;
                break;
            case 28:
                block = block_rectail_l;
                break;
            case 29:
                block = block_rectail_r;
                break;
            case 30:
                block = block_taill_l;
                break;
            case 31:
                block = block_taill_r;
                break;
            case 32:
                block = block_smallF_l;
                break;
            case 33:
                block = block_smallF_r;
                break;
            case 34:
                block = block_BigZ_l;
                break;
            case 35:
                block = block_BigZ_r;
                break;
            case 36:
                block = block_longZ_l;
                break;
            case 37:
                block = block_longZ_r;
                break;
        }
        return (block);
    }

    //设置方块　开　或　关　状态
    private void setblock(int index, bool bOn=true)
    {
        GameObject block = getblock(index);
        // Guards against codes that getblock does not know.
        if (null != block)
        {
            setblock(block, bOn);
        }
    }

    //点击方块
    private void touchblock()
    {
        // 仅选择模式 可触摸
        if (tetris.curMode != tetris.ModeIndex.MI_CUSTOM)
            return;
        
        // 声音
        bool bSelect = true;

        // Tests each palette object in turn and stops at the first hit, so where two touch areas
        // overlap the earlier code in this chain wins. If nothing is hit, bSelect turns false and
        // no sound plays.
        if (tetris.touchMouseRect(block_dot))
            addblock(1);
        else if (tetris.touchMouseRect(block_two))
            addblock(2);
        else if (tetris.touchMouseRect(block_three))
            addblock(3);
        else if (tetris.touchMouseRect(block_l3))
            addblock(4);
        else if (tetris.touchMouseRect(block_o))
            addblock(11);
        else if (tetris.touchMouseRect(block_i))
            addblock(12);
        else if (tetris.touchMouseRect(block_ll))
            addblock(13);
        else if (tetris.touchMouseRect(block_lr))
            addblock(14);
        else if (tetris.touchMouseRect(block_zl))
            addblock(15);
        else if (tetris.touchMouseRect(block_zr))
            addblock(16);
        else if (tetris.touchMouseRect(block_t))
            addblock(17);
        else if (tetris.touchMouseRect(block_cross))
            addblock(21);
        else if (tetris.touchMouseRect(block_bigl))
            addblock(22);
        else if (tetris.touchMouseRect(block_bigt))
            addblock(23);
        else if (tetris.touchMouseRect(block_n))
            addblock(24);
        else if (tetris.touchMouseRect(block_gunl))
            addblock(25);
        else if (tetris.touchMouseRect(block_gunr))
            addblock(26);
        else if (tetris.touchMouseRect(block_corner))
            addblock(27);
        else if (tetris.touchMouseRect(block_rectail_l))
            addblock(28);
        else if (tetris.touchMouseRect(block_rectail_r))
            addblock(29);
        else if (tetris.touchMouseRect(block_taill_l))
            addblock(30);
        else if (tetris.touchMouseRect(block_taill_r))
            addblock(31);
        else if (tetris.touchMouseRect(block_smallF_l))
            addblock(32);
        else if (tetris.touchMouseRect(block_smallF_r))
            addblock(33);
        else if (tetris.touchMouseRect(block_BigZ_l))
            addblock(34);
        else if (tetris.touchMouseRect(block_BigZ_r))
            addblock(35);
        else if (tetris.touchMouseRect(block_longZ_l))
            addblock(36);
        else if (tetris.touchMouseRect(block_longZ_r))
            addblock(37);
        else
            bSelect = false;

        // 有方块对象发声
        if (bSelect)
            audiosc.playbutton2();
    }

    //增减方块类型
    private void addblock(int index)
    {

        // Toggles a code in the list. With the list {11, 12}, touching 12 removes it to leave {11}
        // and dims it; touching 13 then appends it to give {11, 13} and lights it.
        for (int i = 0; i < cube.property.blocktypes.Count; i++)
        {
            //已存在
            if (index == cube.property.blocktypes[i])
            {
                // Only the first match is removed, and returning at once stops the loop from
                // reading the list after RemoveAt has shifted it.
                cube.property.blocktypes.RemoveAt(i);
                setblock(index, false);
                return;
            }
        }
       
        //不存在
        cube.property.blocktypes.Add(index);
        //设置方块样式
        setblock(index);
    }

    //设置方块样式
    private void setblock(GameObject block, bool bOn=true)
    {
        // Both branches set the same sprite, so only the material colour differs: opaque white for
        // on, white at alpha 0.5 for off.
        SpriteRenderer[] spri = block.GetComponentsInChildren<SpriteRenderer>();
        for (int i = 0; i < spri.Length; i++)
        {
            if (bOn)
            {
                spri[i].sprite = defaultstyleSprs;
                spri[i].material.color = Color.white;
            }
            else
            {
                spri[i].sprite = defaultstyleSprs;
                spri[i].material.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
            }
        }
    }
}
