/*
 * Runs a falling-block puzzle on a grid of 26 rows by 10 columns of sprite objects, of which 20
 * rows are shown, with blocks settling toward row 0 or, when property.direction is 1, toward row
 * 25. Start lays out cell positions and waits 3.5 s for startGame; after that, Update turns frame
 * time into fall steps until movedown or moveup fails. fallover then clears full rows, scores them
 * and, after short Invoke delays, checks for game over, runs a staged level-up or spawns the next
 * piece from the preview queue. Player input arrives through touchMoveLeft, touchMoveRight,
 * touchchange, fall, hold and speedup, and all but speedup change no blocks unless state_cube is
 * CS_FALL. The matrix array holds every block, falling or settled, while curObj and cubeObjPos
 * mark which cells belong to the moving piece, so each move lifts and rewrites those cells
 * together. Timers for rising rows and disappearing blocks run as one-second repeating invokes
 * that are cancelled on pause and game over.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Attach to the board object: its position is the grid's centre, its scale sizes the cells, and
/// every block object is made its child. Derived classes can replace addEvent, eliminate, movedown,
/// moveup, fallover, levelUp_sub, levelUpEnd and gameoverAnim.
/// </summary>
public class cube : MonoBehaviour
{
    /// <summary>
    /// Base points by the number of rows cleared at once: index 0 is one row, index 3 is four rows.
    /// calScore reads basescore_list[count - 1]; more than four rows at once score as four.
    /// </summary>
    public int[] basescore_list = new int[4] { 100, 300, 700, 1000 };

    /// <summary>
    /// Rows 0..25 exist in the grid but only 20 are drawn; the other 6 form a hidden spawn band,
    /// rows 20..25 in direction 0 or rows 0..5 in direction 1, and a settled block left there ends
    /// the game in judgeOver.
    /// </summary>
    protected const int num_row = 26;
    protected const int num_col = 10;
    protected const int num_showRow = 20;

    /// <summary>
    /// Optional; when set, its countdown component receives disappearEvent. Unlike the other
    /// widgets it is assigned in the inspector, not found by name.
    /// </summary>
    public GameObject disappearObj;
    public GameObject audioObj;
    protected audioSc audiosc;
    public GameObject gameoverObj;

    /// <summary>
    /// Prefabs for block sprites: a piece cell value v creates blockObjs[v - 1], and randomly
    /// filled rows pick any index below Count.
    /// </summary>
    public List<GameObject> blockObjs;
    /// <summary>
    /// Total rows cleared this game; setLevel compares it with the running sum of the level table's
    /// layerCount values.
    /// </summary>
    public int layerCount;

    /// <summary>
    /// Static settings shared by every board in the run: Start reads block types from it, and
    /// initlevel, setLevel and reverseMatrix rewrite its direction, hiding and timer values as
    /// levels change.
    /// </summary>
    public static tetris.sCubeProperty property=new tetris.sCubeProperty();
    
    /// <summary>
    /// Cell size in world units before scaling; Start multiplies it by the board's scale, e.g. 0.7
    /// at scale 1.5 gives 1.05.
    /// </summary>
    private float space_width=0.7f ;
    private float space_height= 0.7f;
    /// <summary>
    /// Start replaces middlex with the board's x position; bottomy and topy sit 10 cells below and
    /// above the centre, so the 20 shown rows fit exactly between them.
    /// </summary>
    private float middlex = -1.18f;
    private float bottomy;
    private float topy;
    /// <summary>
    /// Row of the stack's outermost block, the highest index in direction 0 or the lowest in
    /// direction 1, and the first column holding a block in that row; makeObject_preview spawns
    /// beside them. Start uses -1 or 20 for an empty stack.
    /// </summary>
    private int curTopRow;
    private int curTopCol = -1;

    //当前方块位置
    protected Vector3 cubeObjPos;
	
    /// <summary>
    /// A cell is null when empty, and both settled blocks and the falling piece's blocks live here.
    /// matrixPoss holds each cell's world position, with hidden rows parked at (100, 100).
    /// </summary>
    protected GameObject[,] matrix = new GameObject[num_row, num_col];
    protected Vector3[,] matrixPoss = new Vector3[num_row, num_col];
    /// <summary>
    /// The falling piece's shape; its cell [i][j] sits at grid row cubeObjPos.x + i and column
    /// cubeObjPos.y + j, with both coordinates stored as whole-number floats and cast to int for
    /// indexing.
    /// </summary>
    protected cubeobject curObj;
    /// <summary>
    /// True while the current piece's matrix has a single row; judgeMovedown and judgeMoveup then
    /// let the piece pass through settled blocks to the nearest free row beyond them.
    /// </summary>
    private bool ghoston = false;

    /// <summary>
    /// Only CS_FALL allows moves, rotation, hold and timed falling; fallover sets CS_ELIM while
    /// rows clear, gameover sets CS_OVER, and CS_NULL covers the wait before startGame.
    /// </summary>
    public enum CUBESTATE
    {
        CS_NULL = 0,
        CS_FALL = 1,
        CS_ELIM = 2,
        CS_OVER = 3,
    }
    public CUBESTATE state_cube;

    public enum ROTATE_DIR
    {
        CLOCK_WISE = 0,
        ANTI_CLOCK_WISE = 1,
    }
	
    /// <summary>
    /// Level table copied in initlevel from a levelclass set chosen by tetris.curDifficult;
    /// curLevel indexes it and score is the running total.
    /// </summary>
    public List<levelclass.sLevelStruct> levelist=new List<levelclass.sLevelStruct>();
    public int curLevel;
    public int score;

    /// <summary>
    /// Raised for the widgets wired in addEvent; every raise checks for null first, so a scene that
    /// lacks a widget still runs.
    /// </summary>
    public event makeObjDelegate makeObjEvent;
    public event holdDelegate holdEvent;
    public event riselineDelegate riselineEvent;
    public event disappearDelegate disappearEvent;
    public event scoreDelegate scoreEvent;
    public event levelDelegate levelEvent;

    /// <summary>
    /// Optional animation prefabs; the level-up stages instantiate one only when it is set and the
    /// level change calls for it, parent it to the board and keep it in levelUpAnimlist.
    /// </summary>
    [HideInInspector]
    public GameObject anim_levelUpObj;
    [HideInInspector]
    public GameObject anim_invisibleObj;
    [HideInInspector]
    public GameObject anim_disappearObj;
    [HideInInspector]
    public GameObject anim_riselineObj;
    [HideInInspector]
    public GameObject anim_reverseObj;

    /// <summary>
    /// Upcoming pieces; makeObject_preview fills it with 4 on first use and keeps 4 by appending
    /// one for each piece it takes.
    /// </summary>
    public List<cubeobject> preObjs;

    public cubeobject holdObj;

    /// <summary>
    /// Cumulative cleared-row count at which the current level ends, set to 999999 on the last
    /// level.
    /// </summary>
    public int curLayerUnder;

    /// <summary>
    /// Seconds left until the next rising row and until hidden blocks reappear; risedelta and
    /// disappeardelta count them down once per second.
    /// </summary>
    public int curRisetime;
    public int curDisappearTime;

    /// <summary>
    /// Set by setLevel when the level changes and consumed later: levelClear empties the grid in
    /// falloverDelay, levelDir is compared with property.direction in levelUpImp, and bLevelUp
    /// makes falloverDelayDelay run levelUp instead of spawning.
    /// </summary>
    private bool levelClear;
    private int levelDir;
    private bool bLevelUp;

    protected List<GameObject> levelUpAnimlist = new List<GameObject>();

    /// <summary>
    /// Seconds per one-row fall step. time_fallspace_bak keeps the level's normal value while
    /// speedup or the lock delay replaces time_fallspace, and time_fallover is the lock delay in
    /// seconds.
    /// </summary>
    private float time_fallspace=1f;
    public float time_fallspace_bak = 1f;
    /// <summary>
    /// Budget for lock-delay resets of the current piece: LastDownOp spends 1 per rotation or
    /// change and 0.5 per sideways move, and newBlockstart refills it to 10.
    /// </summary>
    private float fallOPcount=10f;
    private float time_fallover=1f;

    /// <summary>
    /// Rows removed by eliminate(false) are kept here, one list of 10 objects per row, instead of
    /// being destroyed.
    /// </summary>
    protected List<List<GameObject>> elimbackList = new List<List<GameObject>>();

    /// <summary>
    /// When true, sideways moves skip over settled blocks to the next spot where the whole piece
    /// fits; it starts true and this class never changes it.
    /// </summary>
    private bool bjump=true;

    /// <summary>
    /// Highest and lowest occupied row of each column, rebuilt by calColboundary after each landing
    /// and read by judgeRotate_updown; an empty column holds 0 in both.
    /// </summary>
    private int[] colMaxlist = new int[num_col];
    private int[] colMinlist = new int[num_col];

    /// <summary>
    /// True until the first hold of a game, when the held slot is still empty, so that hold spawns
    /// from the queue instead of swapping; restart sets it back to true.
    /// </summary>
    private bool firsthold = true;

    protected void Start()
    {
        audiosc = audioObj.GetComponent<audioSc>();
        // Cell size follows the board's own scale; with centre y 0 and 0.7-unit cells the shown
        // band runs from -7 to 7.
        space_width = this.transform.localScale.x * space_width;
        space_height = this.transform.localScale.y * space_height;
        middlex = this.transform.position.x;
        bottomy = this.transform.position.y - space_height * 10;
        topy = this.transform.position.y + space_height * 10;

        // cubeobject's static selection lists are reloaded from property.blocktypes and
        // property.blocktyperands before any piece is made.
        cubeobject.seltypelist.Clear();
        cubeobject.seltypelist.AddRange(property.blocktypes);
        cubeobject.selrandomlist.Clear();
        cubeobject.selrandomlist.AddRange(property.blocktyperands);

        // Direction 0 shows rows 0..19 with row 0 at the bottom; e.g. row 0, column 0 is placed at
        // middlex - 4.5 cells and bottomy + 0.5 cell.
        if (property.direction == 0)
        {
            curTopRow = -1;
            curTopCol = -1;
            for (int i = 0; i < num_showRow; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrix[i, j] = null;
                    Vector3 pos = new Vector3((j - 5) * space_width + middlex + space_width/2, i * space_height + bottomy + space_height / 2);
                    matrixPoss[i, j] = pos;
                }
            }
            for (int i = num_showRow; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrix[i, j] = null;
                    matrixPoss[i, j] = new Vector3(100, 100);
                }
            }
        }
        else
        {
            // Direction 1 shows rows 6..25 with row 25 half a cell under topy and row 6 at the
            // bottom, so pieces enter at row 6 and rise; curTopRow 20 stands for an empty stack
            // and keeps the spawn at row 6.
            curTopRow = num_showRow;
            curTopCol = -1;
            for (int i = num_row - num_showRow; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrix[i, j] = null;
                    Vector3 pos = new Vector3((j - 5) * space_width + middlex + space_width / 2, topy - space_height / 2 - (num_row - i - 1) * space_height);
                    matrixPoss[i, j] = pos;
                }
            }
            for (int i = 0; i < num_row - num_showRow; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrix[i, j] = null;
                    matrixPoss[i, j] = new Vector3(100, 100);
                }
            }
        }

        preObjs = new List<cubeobject>();
        holdObj = new cubeobject();

        // Events are wired and level 0 applied before the 3.5 s wait, while the state stays
        // CS_NULL and timed falling is off until startGame.
        addEvent();
        initlevel();

        state_cube = CUBESTATE.CS_NULL;
        bfallingDelta = false;

        initColboundary();

        Invoke("startGame", 3.5f);
    }
    /// <summary>
    /// Spawns the first piece and turns on falling. The rise and disappear countdowns start only
    /// when their level values are positive, so a disappearTime of -1 gets no countdown.
    /// </summary>
    public void startGame()
    {
        this.makeObject_preview();
        bfallingDelta = true;
        state_cube = CUBESTATE.CS_FALL;
        if (property.riselinetime > 0)
        {
            curRisetime = property.riselinetime;
            InvokeRepeating("risedelta", 1, 1);
        }
        if (property.disappearTime > 0)
        {
            curDisappearTime = property.disappearTime;
            InvokeRepeating("disappeardelta", 1, 1);
        }
        // Music is picked by tetris.curStyle 0..4; any other style plays nothing.
        if (tetris.data.musicOn)
        {
            if (tetris.curStyle == 0)
                audiosc.playmusic(tetris.data.music_gameboy);
            else if (tetris.curStyle == 1)
                audiosc.playmusic(tetris.data.music_model);
            else if (tetris.curStyle == 2)
                audiosc.playmusic(tetris.data.music_light);
            else if (tetris.curStyle == 3)
                audiosc.playmusic(tetris.data.music_pencil);
            else if (tetris.curStyle == 4)
                audiosc.playmusic(tetris.data.music_trapezoid);
        }

    }
    /// <summary>
    /// Each frame adds deltaTime / time_fallspace to fallCountSum, e.g. 0.016 s at a 0.5 s interval
    /// adds 0.032, so a step happens about every 32 frames.
    /// </summary>
    void Update()
    {
        if (!bfallingDelta)
        {
            return;
        }
        float df = Time.deltaTime;
        float count = df / time_fallspace;
        fallCountSum += count;
        // Whole steps go to falldelta and the fraction is kept, so a backlog of 2.3 steps after a
        // long frame gives falldelta(2) and leaves 0.3.
        if (fallCountSum > 1f)
        {
            falldelta((int)fallCountSum);
            fallCountSum = fallCountSum % 1f;
        }
    }

    //增加事件
    protected virtual void addEvent()
    {
        //preview
        GameObject preObj = GameObject.Find("preview");
        // Widgets are looked up by scene object name and their handlers subscribed; any object
        // missing from the scene is skipped, and both level and next listen to levelEvent.
        if (null != preObj)
        {
            preview pre = preObj.GetComponent<preview>();
            this.makeObjEvent += pre.previewEvent;
        }

        //hold
        GameObject holdObj = GameObject.Find("hold");
        if (null != holdObj)
        {
            hold hold = holdObj.GetComponent<hold>();
            this.holdEvent += hold.holdEvent;
        }

        //riseline counter
        GameObject rise = GameObject.Find("second");
        if (null != rise)
        {
            countdown cd = rise.GetComponent<countdown>();
            this.riselineEvent += cd.countdownEvent_riseline;
        }

        //disappear counter
        if (null != disappearObj)
        {
            countdown cd = disappearObj.GetComponent<countdown>();
            this.disappearEvent += cd.countdownEvent_disappear;
        }

        //score
        GameObject scoreObj = GameObject.Find("score");
        if (null != scoreObj)
        {
            score score = scoreObj.GetComponent<score>();
            this.scoreEvent += score.scoreEvent;
        }

        //level
        GameObject levelObj = GameObject.Find("level");
        if (null != levelObj)
        {
            level level = levelObj.GetComponent<level>();
            this.levelEvent += level.upLevelEvent;
        }

        //next
        GameObject nextObj = GameObject.Find("next");
        if (null != nextObj)
        {
            next next = nextObj.GetComponent<next>();
            this.levelEvent += next.upLevelEvent;
        }
    }

    //清除当前方块
    private void clearObject()
    {
        // Destroys the block objects under each filled cell of the current piece and empties those
        // cells, skipping cells outside the grid. curObj becomes null, so a new piece must be
        // assigned before fillObject or any move runs.
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 newPos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                if(newPos.x<0
                    ||newPos.y<0
                    ||newPos.x>=num_row
                    ||newPos.y>=num_col)
                {
                    continue;
                }
                Destroy(matrix[(int)newPos.x, (int)newPos.y]);
                matrix[(int)newPos.x, (int)newPos.y] = null;
            }
        }
        curObj = null;
    }

    //生成预备方块
    public bool makeObject_preview()
    {
        //初始化预备方块
        if (preObjs.Count == 0)
        {
            // The queue is filled lazily on the first spawn after Start or restart, with 4 random
            // pieces drawn over blockObjs.Count prefabs.
            for (int d = 0; d < 4; d++)
            {
                cubeobject obj = new cubeobject();
                obj.getRandomObj(blockObjs.Count);
                preObjs.Add(obj);
            }
        }

        // A copy of the queue head becomes curObj and a new random piece is appended, keeping 4
        // entries for the preview widget that makeObjEvent notifies.
        curObj = new cubeobject(preObjs[0]);
        preObjs.RemoveAt(0);
        preObjs.Add(new cubeobject());
        preObjs[preObjs.Count - 1].getRandomObj(blockObjs.Count);

        //检测是否为1
        if (curObj.matrix.Count == 1)
        {
            ghoston = true;
        }
        else
        {
            ghoston = false;
        }

        //生成位置
        if (property.direction == 1)
        {//逆向
            if (curTopCol > 0)
            {
                cubeObjPos.y = curTopCol;
            }
            else
            {
                cubeObjPos.y = 5;
            }
            // Direction 1 starts at row 6, the first shown row, unless the stack reaches lower:
            // with curTopRow 7 a 2-row piece starts at row 5, so its far row sits just before the
            // stack.
            cubeObjPos.x = num_row - num_showRow;
            if (curTopRow - curObj.num_row < cubeObjPos.x)
            {
                cubeObjPos.x = curTopRow - curObj.num_row;
            }
        }
        else
        {
            // The piece starts at the column of the stack's top block, or column 5 when that
            // column is 0 or unset; fillObject pulls it back inside the walls if it overhangs.
            if (curTopCol > 0)
            {
                cubeObjPos.y = curTopCol;
            }
            else
            {
                cubeObjPos.y = 5;
            }
            // Direction 0 puts the piece's last row at row 19, or just above the stack if that is
            // higher: a 2-row piece starts at row 18, but with curTopRow 19 it starts at row 20 in
            // the hidden band.
            cubeObjPos.x = num_showRow - curObj.num_row;
            if (curTopRow >= cubeObjPos.x)
            {
                cubeObjPos.x = curTopRow + 1;
            }
        }
        //判断是否能成功加载
        if (false == fillObject())
        {
            // A false result means the piece could not be placed, which newBlockstart treats as
            // the end of the game; curObj still holds the unplaced piece.
            return false;
        }
        if (makeObjEvent != null)
        {
            makeObjEvent();
        }
        return true;
    }

    //生成一个用于变化的方块
    private bool makeObject_change()
    {
        // Swaps the falling piece for a random one at the same origin. clearObject destroys the
        // old piece's blocks, so on failure fillObject creates new block objects for oldObj in its
        // previous cells.
        cubeobject oldObj = curObj;
        clearObject();  //清除当前方块
        curObj = new cubeobject();
        curObj.getRandomObj(blockObjs.Count);

        //判断是否能成功加载
        if (false == fillObject())
        {
            // The new piece does not fit here, so the old one is put back.
            curObj = oldObj;
            fillObject();
            return false;
        }
        // ghoston is only updated after a successful placement, so a failed change keeps the old
        // piece's value.
        ghoston = curObj.matrix.Count == 1;
        if (makeObjEvent != null)
        {
            makeObjEvent();
        }
        return true;
    }
    //生成固定方块
    public bool makeObject_fix(cubeobject co)
    {
        // Same swap as makeObject_change, but with a copy of the given piece; hold uses it to
        // bring the stored piece in at the current origin.
        cubeobject oldObj = curObj;
        clearObject();  //清除当前方块
        curObj = new cubeobject(co);

        //判断是否能成功加载
        if (false == fillObject())
        {
            // The new piece does not fit here, so the old one is put back.
            curObj = oldObj;
            fillObject();
            return false;
        }
        ghoston = curObj.matrix.Count == 1;

        if (makeObjEvent != null)
        {
            makeObjEvent();
        }
        return true;
    }

    //实例化方块
    private bool fillBlock(Vector3 pos, int index=0)
    {
        // Creates one block from the prefab index at the given cell, places it at matrixPoss,
        // copies the board's scale and parents it to the board. An object already referenced by
        // that cell is replaced in matrix but not destroyed.
        GameObject obj = GameObject.Instantiate(blockObjs[index]); //获取方块
        obj.transform.position = matrixPoss[(int)pos.x, (int)pos.y];    //设置位置

        obj.transform.localScale = this.transform.localScale;   //设置大小
        matrix[(int)pos.x, (int)pos.y] = obj;              //将方块赋值到矩阵中
        obj.transform.SetParent(this.gameObject.transform); //设置为此的子物体
        return true;
    }

    //根据cube在容器里填充物体，就是生成出来
    private bool fillObject()
    {
        //判断是否合法
        int cubeobj_off_col = 0; //预方块与容器方块的偏移值
        // Places curObj at cubeObjPos in three passes. The first finds a column shift that brings
        // overhanging cells back inside the walls, and fails if any cell inside the walls lies
        // outside rows 0..25; the second tests the shifted cells for settled blocks. Only then are
        // cubeObjPos.y shifted and blocks created, so a failed call changes neither grid nor
        // position. E.g. a 4-wide piece at column 8 reaches column 11, giving a shift of 10 - 11 -
        // 1 = -2 and columns 6..9.
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0) //预方块对应的值为0，不参与判断
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);    //*对应到容器中的坐标值*

                //修改当前方块位置以让他上下进去
                bool bContinue = false;
                if (objpos.y < 0)
                {
                    bContinue = true;
                    // A left overhang gives a positive shift equal to its deepest cell, e.g.
                    // column -2 gives 2; once one side has set the shift, overhangs on the other
                    // side are ignored.
                    if (cubeobj_off_col >= 0 && -objpos.y > cubeobj_off_col)//获取最大偏移值
                    {
                        cubeobj_off_col = (int)-objpos.y;
                    }
                }
                if (objpos.y >= num_col)
                {
                    bContinue = true;
                    int newy = (int)(num_col - objpos.y - 1);
                    if (cubeobj_off_col <= 0 && newy < cubeobj_off_col)//获取最大偏移值
                    {
                        cubeobj_off_col = newy;
                    }
                }
                if (bContinue)
                {
                    continue;
                }
                //预方块不在容器中
                if (objpos.x < 0
                    || objpos.x >= num_row)
                {
                    return false;      //返回错误类型
                }
            }
        }

        // Settled blocks are checked where the wall shift puts the piece.
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                // Any non-null cell blocks placement; callers that replace a piece run clearObject
                // first so the old piece's own blocks are not counted.
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + cubeobj_off_col + j);
                //容器中方块已存在
                if (objpos.x >= 0 && objpos.x < num_row
                    && null != matrix[(int)objpos.x, (int)objpos.y])
                {
                    return false;
                }
            }
        }

        //调整当前方块位置
        cubeObjPos.y += cubeobj_off_col;

        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0) //不存在
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);    //*对应到容器中的坐标值*
                //看不到的方块
                if(objpos.x<0
                    ||objpos.y<0
                    ||objpos.x>=num_row
                    ||objpos.y>= num_col)
                {
                    continue;
                }

                //填充方块
                int blockIndex = curObj.matrix[i][j] - 1;
                // Cell values are 1-based prefab numbers, so a value of 3 creates blockObjs[2].
                this.fillBlock(objpos, blockIndex);
            }
        }
        return true;
    }
    //消除
    public virtual bool eliminate(bool bDestroy=true)
    {
        // Finds full rows, removes them toward the side where the stack grows, then scores and
        // counts them and may change the level. Block transforms are not moved here; falloverDelay
        // calls fixposition after the pause. Returns false and changes nothing when no row is
        // full.
        List<int> elimlist = judgeElim();
        if (elimlist.Count == 0)
        {
            return false;
        }
        if (property.direction == 0)
        {
            elimRows_down(elimlist,bDestroy);
        }
        else
        {
            elimRows_up(elimlist, bDestroy);
        }
        calScore(elimlist);
        this.layerCount += elimlist.Count;
        setLevel();
        return true;
    }
    //消除判断,从下向上
    private List<int> judgeElim()
    {
        // Checks all 26 rows, hidden ones included, and returns the full ones in ascending order,
        // which both removal methods rely on.
        List<int> elimlist = new List<int>();
        for (int i = 0; i < num_row; i++)
        {
            bool bElim = true;
            for (int j = 0; j < num_col; j++)
            {
                if (null == matrix[i, j])
                {
                    bElim = false;
                }
            }
            if (bElim == true)
            {
                elimlist.Add(i);
            }
        }
        return elimlist;
    }
    //算分,消除数r  行数
    private void calScore(List<int> elimlist)
    {
        // Base points are multiplied by factors for block types, fall speed, lock delay, rising
        // rows, invisibility, disappearing and reversed direction, and the product is truncated.
        // E.g. 2 rows with 7 types, a 1 s normal interval, a 1 s lock delay and no other option
        // give 300 * 1.015 = 304.5, added as 304.
        if (elimlist.Count == 0)
        {
            return;
        }
        int score = 0;
        //按照消除行数计算得分
        score += basescore_list[Math.Min(elimlist.Count, basescore_list.Length) - 1];

        float blockKindParam=1;
        if(property.blocktypes.Count<7)
        {
            // Fewer than 7 types scale down, e.g. 4 types give 0.5 + 4 * 0.5 / 7 ≈ 0.79; more than
            // 7 scale up by n / 50, e.g. 10 types give 1.2.
            blockKindParam = 0.5f + property.blocktypes.Count * 0.5f / 7;
        }
        else if(property.blocktypes.Count==7)
        {
            blockKindParam = 1f;
        }
        else
        {
            blockKindParam = 1f +  (property.blocktypes.Count / 50f);
        }

        //速度参数
        float speedparam = 1f + 0.015f * Mathf.Sqrt(1 / time_fallspace_bak);
        speedparam+=1-time_fallover;

        //升行参数增加
        float riselineparam = 1f;
        if(property.riselinetime>0)
        {
            // Shorter rise intervals pay more: the factor is 1 + 2.5 / riselinetime, e.g. 10 s
            // gives 1.25.
            riselineparam = 1f + 5f / property.riselinetime * 0.5f;
        }
        //隐形方块
        float invisibleparam = 1f;
        if(property.bInvisible)
        {
            invisibleparam = 1.25f;
        }
        //方块消失
        float disappearparam = 1f;
        if(property.disappearTime!=0)
        {
            if(-1==property.disappearTime)
            {
                disappearparam = 1.4f;
            }
            else
            {
                // -1 gives a flat 1.4, while a positive time adds time / 200, e.g. 20 s gives 1.1.
                disappearparam = 1f + (float)property.disappearTime/200;
            }
        }
        //反向
        float reverseparam = 1f;
        if(property.direction==1)
        {
            reverseparam = 1.6f;
        }

        score = (int)(score * blockKindParam * speedparam * riselineparam * invisibleparam*disappearparam*reverseparam);

        // The local score hides the field, so this.score is needed here; scoreEvent then tells the
        // score widget about the new total.
        this.score += score;

        if (scoreEvent != null)
        {
            scoreEvent();
        }
    }
    //修正方块位置
    public void fixposition()
    {
        // Moves every block's transform to the world position of the cell it now occupies; row
        // removal changes only matrix, so this call makes the view match.
        for (int i = 0; i < num_row; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                if (null != matrix[i, j])
                {
                    matrix[i, j].transform.position = matrixPoss[i, j];
                }
            }
        }
    }
    //消除一行后，下面往上移动
    private void elimRows_down(List<int> elimlist,bool bDestroy=true)
    {
        // When rows are kept (bDestroy false), elimbackList is emptied first, so it only holds the
        // rows from the latest call.
        if (!bDestroy)
        {
            for (int i = 0; i < elimbackList.Count; i++)
            {
                elimbackList[i].Clear();
            }
            elimbackList.Clear();
        }
        // Rows are removed from the highest index down, so shifting the cells above a removed row
        // never changes the index of a full row still to come: with full rows 2 and 5, row 5 goes
        // first and row 2 still names the same blocks.
        for (int i = elimlist.Count-1; i>=0; i--)
        {
            int row = elimlist[i];
            if (!bDestroy)
            {
                elimbackList.Add(new List<GameObject>());
            }
            for (int j = 0; j < num_col; j++)
            {
                if (bDestroy)
                {
                    Destroy(matrix[row, j]);
                }
                else
                {
                    elimbackList[elimlist.Count - 1 - i].Add(matrix[row, j]);
                }
                matrix[row, j] = null;
                // Every cell above the removed one moves down a row in matrix only, then the top
                // row is emptied.
                for (int k = row; k < num_row - 1; k++)
                {
                    matrix[k, j] = matrix[k + 1, j];
                }
                Destroy(matrix[num_row - 1, j]);
                matrix[num_row - 1, j] = null;
            }
        }
    }
    /// <summary>
    /// Mirror of elimRows_down for direction 1, where the stack grows toward row 25.
    /// </summary>
    private void elimRows_up(List<int> elimlist, bool bDestroy = true)
    {
        if (!bDestroy)
        {
            for (int i = 0; i < elimbackList.Count; i++)
            {
                elimbackList[i].Clear();
            }
            elimbackList.Clear();
        }
        //消除一行后，上面往下移动
        for (int i = 0; i < elimlist.Count; i++)
        {
            // Full rows are taken in ascending order: each removal pulls the cells at lower
            // indices up by one and leaves higher full rows at their indices.
            int row = elimlist[i];
            if (!bDestroy)
            {
                elimbackList.Add(new List<GameObject>());
            }
            for (int j = 0; j < num_col; j++)
            {
                if (bDestroy)
                {
                    Destroy(matrix[row, j]);
                }
                else
                {
                    // The kept row's list index matches its place in elimlist, lowest row first,
                    // whereas elimRows_down stores the highest row first.
                    elimbackList[i].Add(matrix[row, j]);
                }

                matrix[row, j] = null;
                for (int k = row; k > 0; k--)
                {
                    matrix[k, j] = matrix[k - 1, j];
                }
                Destroy(matrix[0, j]);
                matrix[0, j] = null;
            }
        }
    }

    //下移
    public virtual bool movedown()
    {
        // judgeMovedown supplies the distance, 0 meaning the piece rests. Cells are moved from the
        // piece's lowest row first, so no cell overwrites a piece cell that has not moved yet, and
        // each moved block gets its new world position.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }
        int down_row = judgeMovedown();
        if (down_row <= 0)
        {
            return false;
        }

        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                matrix[(int)objpos.x - down_row, (int)objpos.y] = matrix[(int)objpos.x, (int)objpos.y];
                matrix[(int)objpos.x, (int)objpos.y] = null;

                matrix[(int)objpos.x-down_row, (int)objpos.y].transform.position = matrixPoss[(int)objpos.x-down_row, (int)objpos.y];
            }
        }
        // cubeObjPos follows the blocks so later moves, objContainPos and the overlap checks find
        // the piece.
        cubeObjPos.x -= down_row;

        return true;
    }
    //判断下移方向
    private int judgeMovedown()
    {
        // Returns how many rows the piece can drop. A normal piece tests only cells with no piece
        // cell right below them and returns 1 or 0. With ghoston the distance grows while any
        // target cell holds a block: a piece at row 10 over blocks in rows 9 and 8 with row 7 free
        // gets 3, and passing below row 0 gives 0.
        int downrow = 0;
        if (!ghoston)
        {
            downrow = 1;
            for (int i = 0; i < curObj.num_row; i++)
            {
                bool bbreak = false;
                for (int j = 0; j < curObj.num_col; j++)
                {
                    if (curObj.matrix[i][j] == 0)
                    {
                        continue;
                    }
                    // A piece cell directly below belongs to the piece itself, so it cannot block
                    // the move.
                    if (i > 0 && curObj.matrix[i - 1][j] > 0)
                    {
                        continue;
                    }
                    Vector3 objpos = new Vector3(cubeObjPos.x + i - 1, cubeObjPos.y + j);
                    if (objpos.x < 0
                        || objpos.y < 0
                        || objpos.x >= num_row
                        || objpos.y >= num_col)
                    {
                        bbreak = true;
                        break;
                    }
                    if (null != matrix[(int)objpos.x, (int)objpos.y])
                    {
                        bbreak = true;
                        break;
                    }
                }
                if (bbreak)
                {
                    downrow = 0;
                    break;
                }
            }
        }
        else
        {//先算出如果完全向下移动后的值
            downrow = 1;
            bool bnext = true;
            while (bnext)
            {
                bnext = false;
                for (int i = 0; i < curObj.num_row; i++)
                {
                    for (int j = 0; j < curObj.num_col; j++)
                    {
                        if (curObj.matrix[i][j] == 0)
                        {
                            continue;
                        }
                        if (i > 0 && curObj.matrix[i - 1][j] > 0)
                        {
                            continue;
                        }
                        Vector3 objpos = new Vector3(cubeObjPos.x + i - downrow, cubeObjPos.y + j);
                        if (objpos.x < 0)
                        {
                            downrow = 0;
                            break;
                        }
                        if (null != matrix[(int)objpos.x, (int)objpos.y])
                        {
                            downrow++;
                            bnext = true;
                            break;
                        }
                    }
                    if (bnext)
                    {
                        break;
                    }
                }
            }
        }
        return downrow;
    }

    //上移
    public virtual bool moveup()
    {
        // Mirror of movedown for direction 1: cells are moved from the piece's highest row first.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }
        int up_row = judgeMoveup();
        if (up_row <= 0)
        {
            return false;
        }
        for (int i = curObj.num_row - 1; i >= 0; i--)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                matrix[(int)objpos.x + up_row, (int)objpos.y] = matrix[(int)objpos.x, (int)objpos.y];
                matrix[(int)objpos.x, (int)objpos.y] = null;

                matrix[(int)objpos.x + up_row, (int)objpos.y].transform.position = matrixPoss[(int)objpos.x + up_row, (int)objpos.y];
            }
        }
        cubeObjPos.x += up_row;

        return true;
    }
    //判断上移方向
    private int judgeMoveup()
    {
        // Mirror of judgeMovedown toward row 25; with ghoston, passing row 25 gives 0.
        int uprow = 1;
        if (!ghoston)
        {
            uprow = 1;
            for (int i = curObj.num_row - 1; i >= 0; i--)
            {
                bool bbreak = false;
                for (int j = 0; j < curObj.num_col; j++)
                {
                    if (curObj.matrix[i][j] == 0)
                    {
                        continue;
                    }
                    if (i < curObj.num_row - 1 && curObj.matrix[i + 1][j] > 0)
                    {
                        continue;
                    }
                    Vector3 objpos = new Vector3(cubeObjPos.x + i + 1, cubeObjPos.y + j);
                    if (objpos.x < 0
                        || objpos.y < 0
                        || objpos.x >= num_row
                        || objpos.y >= num_col)
                    {
                        bbreak = true;
                        break;
                    }
                    if (null != matrix[(int)objpos.x, (int)objpos.y])
                    {
                        bbreak = true;
                        break;
                    }
                }
                if (bbreak)
                {
                    uprow = 0;
                    break;
                }
            }
        }
        else
        {
            uprow = 1;
            bool bnext = true;
            while (bnext)
            {
                bnext = false;
                for (int i = curObj.num_row - 1; i >= 0; i--)
                {
                    for (int j = 0; j < curObj.num_col; j++)
                    {
                        if (curObj.matrix[i][j] == 0)
                        {
                            continue;
                        }
                        if (i < curObj.num_row - 1 && curObj.matrix[i + 1][j] > 0)
                        {
                            continue;
                        }
                        Vector3 objpos = new Vector3(cubeObjPos.x + i + uprow, cubeObjPos.y + j);
                        if (objpos.x >= num_row)
                        {
                            uprow = 0;
                            break;
                        }
                        if (null != matrix[(int)objpos.x, (int)objpos.y])
                        {
                            uprow++;
                            bnext = true;
                            break;
                        }
                    }
                    if (bnext)
                    {
                        break;
                    }
                }
            }
        }
        return uprow;
    }

    //向左
    private bool moveleft()
    {
        // Searches for the smallest leftward distance at which no piece cell lands on a settled
        // block, ignoring the piece's own cells through objContainPos. With bjump the search goes
        // past blocks, so a piece in column 5 with a block in column 4 and column 3 free moves 2;
        // reaching column -1 fails with no change. Cells then move leftmost first.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }

        int count = 1;
        bool bnext = true;
        while (bnext)
        {
            bnext = false;
            for (int i = 0; i < curObj.num_row; i++)
            {
                for (int j = 0; j < curObj.num_col; j++)
                {
                    if (curObj.matrix[i][j] == 0)
                    {
                        continue;
                    }
                    Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j - count);

                    if (objpos.y < 0)
                    {
                        return false;

                    }
                    if (null != matrix[(int)objpos.x, (int)objpos.y]
                        && false == objContainPos(objpos))
                    {
                        if (bjump)
                        {
                            bnext = true;
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                if (bnext)
                {
                    break;
                }
            }
            if (bnext)
            {
                count++;
            }
        }

        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                matrix[(int)objpos.x, (int)objpos.y - count] = matrix[(int)objpos.x, (int)objpos.y];
                matrix[(int)objpos.x, (int)objpos.y] = null;

                matrix[(int)objpos.x, (int)objpos.y - count].transform.position = matrixPoss[(int)objpos.x, (int)objpos.y - count];
            }
        }
        cubeObjPos.y -= count;
        return true;
    }


    //向右
    private bool moveright()
    {
        // Mirror of moveleft; cells move rightmost first so none overwrites a piece cell still
        // waiting to move.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }
        int count = 1;
        bool bnext = true;
        while (bnext)
        {
            bnext = false;
            for (int i = 0; i < curObj.num_row; i++)
            {
                for (int j = 0; j < curObj.num_col; j++)
                {
                    if (curObj.matrix[i][j] == 0)
                    {
                        continue;
                    }
                    Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j + count);
                    if (objpos.y >= num_col)
                    {
                        return false;
                    }
                    if (null != matrix[(int)objpos.x, (int)objpos.y]
                        && false == objContainPos(objpos))
                    {
                        if (bjump)
                        {
                            bnext = true;
                            break;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                if (bnext)
                {
                    break;
                }
            }
            if (bnext)
            {
                count++;
            }
        }
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = curObj.num_col - 1; j >= 0; j--)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                matrix[(int)objpos.x, (int)objpos.y + count] = matrix[(int)objpos.x, (int)objpos.y];
                matrix[(int)objpos.x, (int)objpos.y] = null;

                matrix[(int)objpos.x, (int)objpos.y + count].transform.position = matrixPoss[(int)objpos.x, (int)objpos.y + count];
            }
        }
        cubeObjPos.y += count;

        return true;
    }


    //方块 旋转
    private bool rotate()
    {
        // Rotates the shape in a copy using rotatePos, then asks judgeRotate for a position where
        // it fits, which may shift cubeObjPos. The piece's blocks are lifted out of matrix first
        // so the fit test does not hit the piece itself. On success the same block objects are
        // reused at their new cells; on failure they return to their old cells and nothing else
        // changes.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }
        //记录方块数值
        int[,] backupCubeObj = new int[curObj.num_row, curObj.num_col];
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                backupCubeObj[i, j] = curObj.matrix[i][j];
            }
        }
        //记录方块外层GameObject
        GameObject[,] backupGameObj = new GameObject[curObj.num_row, curObj.num_col];
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 pos = new Vector3(this.cubeObjPos.x + i, this.cubeObjPos.y + j);
                //处理隐身状态
                if (pos.x < 0 || pos.y < 0 || pos.x >= num_row || pos.y >= num_col)
                {
                    // Cells outside the grid have no object; only their shape values rotate.
                    backupGameObj[i, j] = null;
                }
                else
                {
                    backupGameObj[i, j] = matrix[(int)pos.x, (int)pos.y];
                    matrix[(int)pos.x, (int)pos.y] = null;
                }
            }
        }

        //旋转后方块数值
        int[,] rotateCubeObj = new int[curObj.num_row, curObj.num_col];
        //旋转后方块外层GameObject
        GameObject[,] rotateGameObj = new GameObject[curObj.num_row, curObj.num_col];
        //旋转
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                // rotatePos maps each source cell to its target in an array of the same size, and
                // the block object travels with its value.
                Vector3 pos = this.rotatePos(i, j);
                if (backupCubeObj[i, j] == 0)
                {
                    rotateCubeObj[(int)pos.x, (int)pos.y] = 0;
                    rotateGameObj[(int)pos.x, (int)pos.y] = null;
                    continue;
                }
                rotateCubeObj[(int)pos.x, (int)pos.y] = backupCubeObj[i, j];
                rotateGameObj[(int)pos.x, (int)pos.y] = backupGameObj[i, j];
            }
        }

        //判断原方块和容器是否能兼容
        if (false == judgeRotate(rotateCubeObj))
        {
            //还原
            for (int i = 0; i < curObj.num_row; i++)
            {
                for (int j = 0; j < curObj.num_col; j++)
                {
                    if (null == backupGameObj[i, j])
                    {
                        continue;
                    }
                    Vector3 pos = new Vector3(this.cubeObjPos.x + i, this.cubeObjPos.y + j);
                    // judgeRotate moves cubeObjPos only on success, so the old origin still
                    // locates the blocks being put back, and their transforms never moved.
                    matrix[(int)pos.x, (int)pos.y] = backupGameObj[i, j];
                }
            }
            return false;
        }
        else
        {
            //将旋转后的数值重新赋值
            for (int i = 0; i < curObj.num_row; i++)
            {
                for (int j = 0; j < curObj.num_col; j++)
                {
                    // The shape is written cell by cell, zeros included, and each filled cell's
                    // object is stored and moved to its world position at the possibly shifted
                    // origin.
                    curObj.matrix[i][j] = rotateCubeObj[i, j];
                    if (curObj.matrix[i][j] == 0)
                    {
                        continue;
                    }
                    Vector3 pos=new Vector3(i+this.cubeObjPos.x,j+this.cubeObjPos.y);
                    //处理隐身状态
                    if (null==matrix[(int)pos.x, (int)pos.y])
                    {
                        matrix[(int)pos.x, (int)pos.y] = rotateGameObj[i, j];
                        matrix[(int)pos.x, (int)pos.y].transform.position = matrixPoss[(int)pos.x, (int)pos.y];
                    }
                }
            }
        }
        return true;
    }
    //判读旋转后能否和容器兼容，不兼容就继续调整自身位置，直到
    //1.兼容
    //2.中心点在x轴位移大于3
    //3.中心点在y轴位移大于3
    private bool judgeRotate(int[,] rotatecubeObj)
    {
        // Tries a chain of kicks for the rotated shape. With no overlap at the current origin it
        // fits in place; otherwise a shift out of the walls and grid ends is tried, then that plus
        // a sideways shift from judgeRotate_leftright, then the wall shift plus a row shift from
        // judgeRotate_updown, then all three. The first combination without overlap wins, but a
        // winning shift over 3 cells on either axis rejects the rotation, and cubeObjPos moves
        // only on acceptance.
        int cubemoveX = 0;
        int cubemoveY = 0;

        int cubeOldMoveX = 0;
        int cubeOldMoveY = 0;

        int cubeLRMoveY = 0;
        int cubeUDMoveX = 0;
        bool bFind = false;

        List<Vector3> overlaps = new List<Vector3>();
        this.judgeRotate_overlap(overlaps, rotatecubeObj, cubeObjPos);

        if (overlaps.Count == 0)
        {
            bFind = true;
        }
        else
        {
            //第一次跨过border
            this.judgeRotate_border(ref overlaps, ref cubemoveX, ref cubemoveY);
            List<Vector3> overlapscur = new List<Vector3>();
            this.judgeRotate_overlap(overlapscur, rotatecubeObj, new Vector3(cubeObjPos.x + cubemoveX, cubeObjPos.y + cubemoveY));
            if (overlapscur.Count == 0)
            {
                bFind = true;
                cubeOldMoveX = cubemoveX;
                cubeOldMoveY = cubemoveY;
            }
            else
            {//第二次向左右
                this.judgeRotate_leftright(ref overlapscur, rotatecubeObj, ref cubeLRMoveY, new Vector3(cubeObjPos.x + cubemoveX, cubeObjPos.y + cubemoveY));
                List<Vector3> overlapsmul = new List<Vector3>();
                this.judgeRotate_overlap(overlapsmul, rotatecubeObj, new Vector3(cubeObjPos.x + cubemoveX, cubeObjPos.y + cubemoveY + cubeLRMoveY));
                if (overlapsmul.Count == 0)
                {
                    bFind = true;
                    cubeOldMoveX = cubemoveX;
                    cubeOldMoveY = cubemoveY + cubeLRMoveY;
                }
                else
                {//第三次向上下
                    // The row shift is computed from the overlaps at the wall-shifted origin, not
                    // from those left after the sideways shift.
                    this.judgeRotate_updown(ref overlapscur, rotatecubeObj, ref cubeUDMoveX);
                    List<Vector3> overlapscurCol = new List<Vector3>();
                    this.judgeRotate_overlap(overlapscurCol, rotatecubeObj, new Vector3(cubeObjPos.x + cubemoveX + cubeUDMoveX, cubeObjPos.y + cubemoveY));
                    if (overlapscurCol.Count == 0)
                    {
                        bFind = true;
                        cubeOldMoveX = cubemoveX + cubeUDMoveX;
                        cubeOldMoveY = cubemoveY;
                    }
                    else
                    {//第四次向左右
                        List<Vector3> overlapsallCol = new List<Vector3>();
                        this.judgeRotate_overlap(overlapsallCol, rotatecubeObj, new Vector3(cubeObjPos.x + cubemoveX + cubeUDMoveX, cubeObjPos.y + cubemoveY + cubeLRMoveY));
                        if (overlapsallCol.Count == 0)
                        {
                            bFind = true;
                            cubeOldMoveX = cubemoveX + cubeUDMoveX;
                            cubeOldMoveY = cubemoveY + cubeLRMoveY;
                        }
                    }
                }
            }
        }

        //找到了匹配位置
        if (bFind)
        {
            //验证是否超过自身偏移范围
            if (cubeOldMoveY > 3||cubeOldMoveY<-3)
            {
                return false;
            }
            if(cubeOldMoveX > 3||cubeOldMoveX < -3)
            {
                return false;
            }
            cubeObjPos.x+=cubeOldMoveX;
            cubeObjPos.y+=cubeOldMoveY;
            return true;
        }
        else
        {
            cubeOldMoveX = 0;
            cubeOldMoveY = 0;
        }
        return false;
    }

    //判断方块是否和容器有重合的位置
    private void judgeRotate_overlap(List<Vector3> overlaps, int[,] judgeObj, Vector3 objPos)
    {
        // Collects every filled cell of the shape at objPos that lies outside the grid or on a
        // non-null cell, so the piece's own blocks must be out of matrix first; an empty result
        // means the shape fits.
        for (int i = 0; i < judgeObj.GetLength(0); i++)
        {
            for (int j = 0; j < judgeObj.GetLength(1); j++)
            {
                if (judgeObj[i, j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(i + objPos.x, j + objPos.y);
                //重合判断1
                if (objpos.x < 0 || objpos.x >= num_row || objpos.y < 0 || objpos.y >= num_col)
                {
                    overlaps.Add(objpos);
                }
                //重合判断2
                else if (null != matrix[(int)objpos.x, (int)objpos.y])
                {
                    overlaps.Add(objpos);
                }
            }
        }
    }

    //要使重合点消除的偏移量,获取上下左右移动的最长值
    private void judgeRotate_border(ref List<Vector3> overlaps, ref int cubemoveX, ref int cubemoveY)
    {
        // Turns out-of-grid overlaps into the shift that brings them back in, with 0 for cells
        // inside. A value replaces the current one when it lies further from zero on its own side,
        // so overlaps at columns -2 and -1 give cubemoveY 2, and one at column 11 alone gives 10 -
        // 11 - 1 = -2.
        for (int j = 0; j < overlaps.Count; j++)
        {
            Vector3 pos = overlaps[j];
            int newY = 0;
            int newX = 0;
            if (pos.y < 0)
            {
                newY = -(int)pos.y;
            }
            else if (pos.y >= num_col)
            {
                newY = num_col - (int)pos.y - 1;
            }

            if (pos.x < 0)
            {
                newX = -(int)pos.x;
            }
            else if (pos.x >= num_row)
            {
                newX = num_row - (int)pos.x - 1;
            }

            if ((newX < 0 && newX < cubemoveX) || (newX > 0 && newX > cubemoveX))
            {
                cubemoveX = newX;
            }

            if ((newY < 0 && newY < cubemoveY) || (newY > 0 && newY > cubemoveY))
            {
                cubemoveY = newY;
            }
        }
    }
    //要使重合点消除的偏移量,获取左右移动的最长值，找到如果在左右偏移活动中使方块正好适应空间
    private void judgeRotate_leftright(ref List<Vector3> overlaps, int[,] obj, ref int cubemoveY, Vector3 cubePos)
    {
        // Finds the shape's leftmost and rightmost occupied columns at cubePos, then for each
        // overlap takes the smaller of the right shift that moves the left edge past it and the
        // left shift that moves the right edge before it. A shape over columns 3..5 gets +1 for an
        // overlap at column 3 and -1 for one at column 5. The first non-zero choice fixes the
        // sign; later overlaps can only enlarge it that way.
        int new_cubemoveY = -1;

        int left_y = -1; //方块最左端的y值
        int right_y = 0; //方块最右端的y值
        for (int j = 0; j < obj.GetLength(1); j++)
        {
            for (int i = 0; i < obj.GetLength(0); i++)
            {
                if (obj[i, j] != 0)
                {//最左端的第一个y值
                    if (left_y == -1)
                    {
                        left_y = j + (int)cubePos.y;
                    }
                    right_y = j + (int)cubePos.y;
                    break;
                }
            }
        }
        for (int i = 0; i < overlaps.Count; i++)
        {
            Vector3 pos = overlaps[i];
            int tempy1 = (int)pos.y - left_y + 1;
            int tempy2 = right_y - (int)pos.y + 1;
            //比较最左右侧应该偏移的值应该哪一个更小
            if (tempy1 <= tempy2)
            {//左侧距离小些
                new_cubemoveY = tempy1;
            }
            else
            {
                new_cubemoveY = -tempy2;
            }
            if ((cubemoveY >= 0 && new_cubemoveY > 0 && new_cubemoveY > cubemoveY)
                || (cubemoveY <= 0 && new_cubemoveY < 0 && new_cubemoveY < cubemoveY))
            {
                cubemoveY = new_cubemoveY;
            }
        }
    }

    //要使重合点消除的偏移量,获取上下移动的最长值
    private void judgeRotate_updown(ref List<Vector3> overlaps, int[,] obj, ref int cubemoveX)
    {
        // Uses the column bounds from calColboundary to move the shape past the stack along the
        // rows: in direction 0 to one above the column's highest block, in direction 1 to one
        // below its lowest, e.g. a column topped at row 4 with an overlap at row 3 gives +2.
        // Scanning stops at the first overlap outside the columns, and the first sign found
        // sticks.
        int new_cubemoveX = -1;

        for (int j = 0; j < overlaps.Count; j++)
        {
            Vector3 pos = overlaps[j];
            if (pos.y < 0 || pos.y >= num_col)
            {
                break;
            }
            int tempy1 = colMaxlist[(int)pos.y] - (int)pos.x +1;//向上
            int tempy2 = (int)pos.x - colMinlist[(int)pos.y]+1;//向下
            if (property.direction == 0)
            {
                new_cubemoveX = tempy1;
            }
            else
            {
                new_cubemoveX = -tempy2;
            }
            if ((cubemoveX >= 0 && new_cubemoveX > 0 && new_cubemoveX > cubemoveX)
                    || (cubemoveX <= 0 && new_cubemoveX < 0 && new_cubemoveX < cubemoveX))
            {
                cubemoveX = new_cubemoveX;
            }
        }
    }
    //获得旋转后的坐标
    private Vector3 rotatePos(int row, int col)
    {
        // Clockwise (rotateDir 0) maps (row, col) to (num_row - col - 1, row), the other setting
        // to (col, num_col - row - 1); in a 3 by 3 piece, (0, 0) goes to (2, 0) or to (0, 2).
        // Indices stay inside the array when the piece matrix is square.
        Vector3 pos;
        if (property.rotateDir == 0)
        {//顺时针
            pos = new Vector3(curObj.num_row - col - 1, row);
        }
        else
        {//逆时针
            pos = new Vector3(col, curObj.num_col - row - 1);
        }
        return pos;
    }
    //左翻
    private void moveCubeleft(bool bFill=true)
    {
        // Shifts the whole grid one column left, destroying column 0 and emptying the right edge.
        // With bFill the new edge gets random blocks in the rows the stack covers, rows below
        // curTopRow in direction 0 or rows curTopRow..25 in direction 1, each with chance 8 in 10,
        // since Random.Range(0, 10) exceeds 1 for 8 of its values.
        for (int i = 0; i < num_row; i++)
        {
            Destroy(matrix[i, 0]);
            matrix[i, 0] = null;
        }

        for (int i = 0; i < num_col - 1; i++)
        {
            for (int j = 0; j < num_row; j++)
            {
                matrix[j, i] = matrix[j, i + 1];
                if (null != matrix[j, i])
                {
                    matrix[j, i].transform.position = matrixPoss[j,i];
                }
            }
        }

        for(int i=0;i<num_row;i++)
        { 
            matrix[i, num_col - 1] = null;
        }

        if(bFill)
        {
            if(property.direction == 0)
            {
                for (int i = 0; i < curTopRow; i++)
                {
                    int random = UnityEngine.Random.Range(0, num_col);
                    if (random > 1)
                    {
                        int index = UnityEngine.Random.Range(0,blockObjs.Count);
                        fillBlock(new Vector3(i, num_col - 1),index);
                    }
                }
            }
            else
            {
                for (int i = num_row-1; i>= curTopRow; i--)
                {
                    int random = UnityEngine.Random.Range(0, num_col);
                    if (random > 1)
                    {
                        int index = UnityEngine.Random.Range(0, blockObjs.Count);
                        fillBlock(new Vector3(i, num_col - 1), index);
                    }
                }
            }
        }
    }
    //右翻
    private void moveCuberight(bool bFill=true)
    {
        //删除
        for (int i = 0; i < num_row; i++)
        {
            // Mirror of moveCubeleft: column 9 is destroyed, everything shifts right, and column 0
            // may be refilled the same way.
            Destroy(matrix[i, num_col - 1]);
            matrix[i, num_col - 1] = null;
        }

        for (int i = num_col - 1; i > 0; i--)
        {
            for (int j = 0; j < num_row; j++)
            {
                matrix[j, i] = matrix[j, i - 1];
                if (null != matrix[j, i])
                {
                    matrix[j, i].transform.position = matrixPoss[j, i];
                }
            }
        }

        for (int i = 0; i < num_row; i++)
        {
            matrix[i, 0] = null;
        }
        if(bFill)
        {
            if(property.direction==0)
            {
                for (int i = 0; i < curTopRow; i++)
                {
                    int random = UnityEngine.Random.Range(0, num_col);
                    if (random > 1)
                    {
                        int index =  UnityEngine.Random.Range(0, blockObjs.Count);
                        fillBlock(new Vector3(i, 0),index);
                    }
                }
            }
            else
            {
                for (int i = num_row - 1; i >= curTopRow; i--)
                {
                    int random = UnityEngine.Random.Range(0, num_col);
                    if (random > 1)
                    {
                        int index = UnityEngine.Random.Range(0, blockObjs.Count);
                        fillBlock(new Vector3(i, 0), index);
                    }
                }
            }
        }
    }

    //最底下剩余2行升起
    private bool upriseline()
    {
        // Pushes the whole grid, falling piece included, up one row and adds a random row at row
        // 0, refusing with no change if row 25 holds any block. Besides its one empty column, the
        // new row fills a column when Random.Range(0, 100) is at most 80, 81 of 100 values.
        // cubeObjPos.x rises to stay on the pushed piece, and movedown then tries to drop it back
        // one row.
        for (int i = 0; i < num_col; i++)
        {
            if (matrix[num_row - 1, i] != null)
            {
                return false;
            }
        }

        for (int i = num_row - 2; i >= 0; i--)
        {
            for (int j = 0; j < num_col; j++)
            {
                matrix[i + 1, j] = matrix[i, j];
                matrix[i, j] = null;

                if (null != matrix[i + 1, j])
                {
                    matrix[i + 1, j].transform.position = matrixPoss[i+1, j];
                }
            }
        }
        int noblock = UnityEngine.Random.Range(0, num_col);
        for (int i = 0; i < num_col; i++)
        {
            if (noblock == i)
            {
                continue;
            }
            int index = UnityEngine.Random.Range(0, 100);
            if (index > 80)
            {
                continue;
            }
            int blockIndex = UnityEngine.Random.Range(0, blockObjs.Count);
            fillBlock(new Vector3(0, i), blockIndex);
        }
        cubeObjPos.x++;
        this.movedown();

        return true;
    }
    //最底下剩余2行升起
    private bool downriseline()
    {
        // Mirror for direction 1: refuses if row 0 holds a block, pulls every row down by one,
        // adds the random row at row 25, moves the piece origin down and tries moveup.
        for (int i = 0; i < num_col; i++)
        {
            if (matrix[0, i] != null)
            {
                return false;
            }
        }

        for (int i = 1; i < num_row; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                matrix[i - 1, j] = matrix[i, j];
                matrix[i, j] = null;

                if (null != matrix[i - 1, j])
                {
                    matrix[i - 1, j].transform.position = matrixPoss[i - 1, j];
                }
            }
        }

        // One column stays empty, as in upriseline, so the new row is never full.
        int noblock = UnityEngine.Random.Range(0, num_col);
        for (int i = 0; i < num_col; i++)
        {
            if (noblock == i)
            {
                continue;
            }
            int index = UnityEngine.Random.Range(0, 100);
            if (index > 80)
            {
                continue;
            }
            int blockIndex = UnityEngine.Random.Range(0, blockObjs.Count);
            fillBlock(new Vector3(num_row - 1, i), blockIndex);
        }
        cubeObjPos.x--;
        this.moveup();
        return true;
    }

    //转向
    private void reverseMatrix()
    {
        // Flips gravity: rows i and 25 - i swap, so a block at row 2 moves to row 23, curTopRow is
        // mirrored the same way, property.direction toggles and cell positions are rebuilt for the
        // other shown band. Since direction 1 draws row 25 at the top, that block keeps two rows
        // between itself and the screen edge, now the top one, and every block is then moved to
        // its new position.
        GameObject backobj = null;
        for (int i = 0; i < num_row / 2; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                backobj = matrix[i, j];
                matrix[i, j] = matrix[num_row - i - 1, j];
                matrix[num_row - i - 1, j] = backobj;
            }
        }
        curTopRow = num_row - 1 - curTopRow;

        if (property.direction == 1)
        {
            property.direction = 0;
            //修改matrixPos
            for (int i = 0; i < num_showRow; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    Vector3 pos = new Vector3((j - 5) * space_width + middlex + space_width / 2, i * space_height + bottomy + space_height / 2);
                    matrixPoss[i, j] = pos;
                }
            }
            for (int i = num_showRow; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrixPoss[i, j] = new Vector3(100, 100);
                }
            }

        }
        else
        {
            property.direction = 1;
            //修改matrixPos
            for (int i = num_row - num_showRow; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    Vector3 pos = new Vector3((j - 5) * space_width + middlex + space_width / 2, topy - space_height / 2 - (num_row - i - 1) * space_height);
                    matrixPoss[i, j] = pos;
                }
            }
            for (int i = 0; i < num_row - num_showRow; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    matrixPoss[i, j] = new Vector3(100, 100);
                }
            }
        }

        for (int i = 0; i < num_row; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                if (null != matrix[i,j])
                {
                    matrix[i, j].transform.position = matrixPoss[i, j];
                }
            }
        }
    }
	
    //判读游戏是否结束
    private bool judgeOver()
    {
        // Reaching 999999 points caps the score and ends the game. Otherwise the game is over when
        // any block outside the current piece sits in the hidden band, rows 20..25 in direction 0
        // or rows 0..5 in direction 1; the piece's own cells are marked in cubeJudge and do not
        // count.
        if (score >= 999999)
        {
            score = 999999;
            return true;
        }
        bool[,] cubeJudge = new bool[num_row, num_col];
        for(int i=0;i<num_row;i++)
        {
            for(int j=0;j<num_col;j++)
            {
                cubeJudge[i,j]=false;
            }
        }

        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 pos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);

                if (pos.x >= num_row
                    || pos.y >= num_col
                    || pos.x < 0
                    || pos.y < 0)
                {
                    continue;
                }
                cubeJudge[(int)pos.x, (int)pos.y] = true;
            }
        }

        if (property.direction == 0)
        {
            for (int i = num_showRow; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    if (null == matrix[i, j])
                    {
                        continue;
                    }
                    if (cubeJudge[i, j] == false)
                    {
                        return true;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < num_row - num_showRow; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    if (null == matrix[i, j])
                    {
                        continue;
                    }
                    if (cubeJudge[i, j] == false)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Starts each column at out-of-range values, 26 for the minimum and -1 for the maximum, so the
    /// first block found replaces both.
    /// </summary>
    private void initColboundary()
    {
        for (int i = 0; i < num_col; i++)
        {
            colMinlist[i] = num_row;
        }
        for (int i = 0; i < num_col; i++)
        {
            colMaxlist[i] = -1;
        }
    }
    //更新col上下值
    private void calColboundary()
    {
        // Rebuilds each column's lowest and highest occupied rows, giving 0 for both in a column
        // with no block.
        this.initColboundary();

        for (int i = 0; i < num_col; i++)
        {
            bool bSatisfy = true;
            for (int j = 0; j < num_row; j++)
            {
                if (null == matrix[j, i])
                {
                    continue;
                }
                bSatisfy = false;
                if (j < colMinlist[i])
                {
                    colMinlist[i] = j;
                }
                if (j > colMaxlist[i])
                {
                    colMaxlist[i] = j;
                }
            }
            if (bSatisfy)
            {
                colMinlist[i] = 0;
                colMaxlist[i] = 0;
            }
        }
    }

    //判断当前cube是否包含某位置
    private bool objContainPos(Vector3 pos)
    {
        // Tells whether a grid cell belongs to the current piece at its current origin; the float
        // coordinates compare exactly because this class only stores whole numbers in them.
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] == 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                if(pos.x==objpos.x
                    &&pos.y==objpos.y)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //下落
    public void fall()
    {
        // Hard drop: repeats the one-step move until it fails, then lands the piece at once
        // without a lock delay.
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return;
        }
        if (property.direction == 0)
        {
            while (movedown())
            {
            }
        }
        else if (property.direction == 1)
        {
            while (moveup())
            {

            }
        }

        fallover();
    }

    //向下一步
    public void downstep()
    {
        // A single step toward the stack; unlike falldelta it never lands the piece, and a failed
        // step is ignored.
        if (property.direction == 0)
        {
            movedown();
        }
        else if (property.direction == 1)
        {
            moveup();
        }

    }

    /// <summary>
    /// Gate for Update's timed falling; pause, game over and the invisible-mode rising row clear
    /// it.
    /// </summary>
    bool bfallingDelta;
    //游戏结束
    public void gameover()
    {
        // Ends play: CS_OVER stops every action, both countdowns are cancelled and blocks are
        // shown again. The score is saved and reported only when it beats the stored best of the
        // current mode, then the music fades and the fill animation starts.
        state_cube = CUBESTATE.CS_OVER;

        bfallingDelta = false;
        setInvisible(false);

        CancelInvoke("risedelta");
        CancelInvoke("disappeardelta");

        if(writeData())
        {
            updateData();
        }

        audiosc.fademusic();
        audiosc.playgameover();

        this.gameoverAnim();
    }
    /// <summary>
    /// Picks the best-score field of tetris.data for the current mode and writes the config only
    /// when writeHigh raised it; other modes write nothing.
    /// </summary>
    private bool writeData()
    {
        bool bWrite=false;
        if (tetris.curMode == tetris.ModeIndex.MI_CLASSIC)
        {
            bWrite=writeHigh(ref tetris.data.highScore_classic);
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FOUR)
        {
            bWrite=writeHigh(ref tetris.data.highScore_four);
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FIVE)
        {
            bWrite=writeHigh(ref tetris.data.highScore_five);
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FULL)
        {
            bWrite=writeHigh(ref tetris.data.highScore_full);
        }
        else if(tetris.curMode== tetris.ModeIndex.MI_CUSTOM)
        {
            bWrite=writeHigh(ref tetris.data.highScore_custom);
        }

        if(bWrite)
        {
            tetris.writeconfig();
        }
        return bWrite;
    }
    /// <summary>
    /// Reports the score to the current mode's leaderboard through GameCenter.
    /// </summary>
    private void updateData()
    {
        if (tetris.curMode == tetris.ModeIndex.MI_CLASSIC)
        {
            GameCenter.ReportScore(this.score, "grp.cg_tetris_classic");
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FOUR)
        {
            GameCenter.ReportScore(this.score, "grp.cg_tetris_four");
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FIVE)
        {
            GameCenter.ReportScore(this.score, "grp.cg_tetris_five");
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_FULL)
        {
            GameCenter.ReportScore(this.score, "grp.cg_tetris_full");
        }
        else if (tetris.curMode == tetris.ModeIndex.MI_CUSTOM)
        {
            GameCenter.ReportScore(this.score, "grp.cg_tetris_custom");
        }
    }
    /// <summary>
    /// The score must be strictly greater, so tying the best score saves and reports nothing.
    /// </summary>
    private bool writeHigh(ref  int highScore)
    {
        if (highScore < this.score)
        {
            highScore = this.score;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Next row for the game-over fill; 0 at start and after restart.
    /// </summary>
    private int gameoverfillline;
    //结束动画
    public virtual void gameoverAnim()
    {
        InvokeRepeating("gameoverAnim_delta", 0.1f, 0.1f);
    }
    /// <summary>
    /// Every 0.1 s fills the empty cells of one row with random blocks, starting at row 0; after
    /// all 26 rows, about 2.6 s, it stops, shows gameoverObj and requests an interstitial ad
    /// through AdsManager.
    /// </summary>
    private void gameoverAnim_delta()
    {
        for (int i = 0; i < num_col; i++)
        {
            if (null != matrix[gameoverfillline, i])
            {
                continue;
            }
            fillBlock(new Vector3(gameoverfillline, i),UnityEngine.Random.Range(0, blockObjs.Count));
        }
        gameoverfillline++;
        if (gameoverfillline >= num_row)
        {
            gameoverObj.SetActive(true);
            CancelInvoke("gameoverAnim_delta");
            AdsManager admob = new AdsManager();	//预备插页广告
            admob.admob_showInterstitialAds();
        }
    }

    /// <summary>
    /// Fractional fall steps built up by Update; reset to 0 when a lock delay starts or a new piece
    /// spawns.
    /// </summary>
    float fallCountSum;

    //下落delta
    bool bWaitingfall = false;
    /// <summary>
    /// Moves the piece up to number steps toward the stack. If not one step succeeds, the piece
    /// lands through fallover. If it moved and now rests, the lock delay starts: the interval
    /// becomes time_fallover, the accumulator restarts and bWaitingfall blocks speedup, so with a 1
    /// s lock delay the piece lands at the first failed step after about 1 s unless a move frees
    /// it.
    /// </summary>
    private void falldelta(int number = 1)
    {
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return;
        }
        int i = 0;
        if (property.direction == 0)
        {
            for (; i < number; i++)
            {
                if (!movedown())
                {
                    break;
                }
            }
            if (i == 0)
            {
                fallover();
            }
            else
            {
                if (judgeMovedown() == 0)
                {
                    time_fallspace = time_fallover;
                    fallCountSum = 0;
                    bWaitingfall = true;
                    audiosc.playfall();
                }
            }
        }
        else
        {
            for (; i < number ; i++)
            {
                if (!moveup())
                {
                    break;
                }
            }
            if (i == 0)
            {
                fallover();
            }
            else
            {
                if (judgeMoveup() == 0)
                {
                    bWaitingfall = true;
                    time_fallspace = time_fallover;
                    fallCountSum = 0;
                    audiosc.playfall();
                }
            }
        }
    }
    
    //落下后的处理
    protected virtual void fallover()
    {
        // Landing: play the sound, prepare the hiding modes, then set CS_ELIM so input and timed
        // falling stop while rows clear. With cleared rows falloverDelay runs after 0.5 s,
        // otherwise at once.
        audiosc.playdown();
        if (property.bInvisible)
        {
            curObj.clear();
            setInvisible(false);
        }
        // Blocks are hidden after each landing while a disappear countdown is positive, and on
        // every landing when it is -1, which has no countdown.
        if ((curDisappearTime > 0) || (curDisappearTime == -1))
        {
            curObj.clear();
            setInvisible(true);
        }

        state_cube = CUBESTATE.CS_ELIM;
        if (false == eliminate())
        {
            falloverDelay();
        }
        else
        {
            Invoke("falloverDelay", 0.5f);
        }
    }

    /// <summary>
    /// Rebuilds the state later steps read: a pending level clear empties the grid, fixposition
    /// moves blocks to their cells after row removal, and gettoprow and calColboundary refresh the
    /// spawn point and rotation bounds. In invisible mode, blocks shown by fallover stay visible
    /// 0.5 s longer.
    /// </summary>
    protected void falloverDelay()
    {
        if (levelClear)
        {
            levelClear = false;
            clearMatrix();
        }

        fixposition();
        gettoprow();
        calColboundary();

        tetrisTouch.forcetouchEnd();
        if (!property.bInvisible)
        {
            falloverDelayDelay();
        }
        else
        {
            this.Invoke("falloverDelayDelay", 0.5f);
        }
    }
    /// <summary>
    /// Hides blocks again in invisible mode, then ends the game, starts the pending level-up
    /// sequence or spawns the next piece.
    /// </summary>
    private void falloverDelayDelay()
    {
        if (property.bInvisible)
        {
            setInvisible(true);
        }

        if (judgeOver())
        {
            this.gameover();
        }
        else
        {
            if (bLevelUp)
            {
                bLevelUp = false;
                this.levelUp();
            }
            else
            {
                this.newBlockstart();
            }
        }
    }
    //刷新下一方块
    private void newBlockstart()
    {
        //下落一个新方块
        if (false == makeObject_preview())
        {
            //游戏结束
            this.gameover();
        }
        else
        {
            //因为此时time_faspace=time_fallover，所以要复原速度
            time_fallspace = time_fallspace_bak;
            // A successful spawn resets the fall interval, accumulator, lock state and reset
            // budget and enters CS_FALL; a piece that spawns already resting starts its lock delay
            // at once.
            fallCountSum = 0;
            bWaitingfall = false;
            state_cube = CUBESTATE.CS_FALL;
            fallOPcount = 10;
            if (property.direction == 0)
            {
                if (judgeMovedown() == 0)
                {
                    time_fallspace = time_fallover;
                    bWaitingfall = true;
                    audiosc.playfall();
                }
            }
            else
            {
                if (judgeMoveup() == 0)
                {
                    bWaitingfall = true;
                    time_fallspace = time_fallover;
                    audiosc.playfall();
                }
            }
        }
    }
    //获得最高行
    private void gettoprow()
    {
        // Finds the stack's outermost row, scanning from row 25 down in direction 0 or from row 0
        // up in direction 1, and takes the first block's column in that row. On an empty grid
        // neither value changes, except that a negative curTopCol becomes 5.
        if (property.direction == 0)
        {
            for (int i = num_row - 1; i >= 0; i--)
            {
                for (int j = 0; j < num_col; j++)
                {
                    if (null != matrix[i, j])
                    {
                        curTopRow = i;
                        curTopCol = j;
                        return;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < num_row; i++)
            {
                for (int j = 0; j < num_col; j++)
                {
                    if (null != matrix[i, j])
                    {
                        curTopRow = i;
                        curTopCol = j;
                        return;
                    }
                }
            }
        }
        if (curTopCol < 0)
        {
            curTopCol = 5;
        }
    }
    /// <summary>
    /// The first hold stores the piece and spawns from the preview queue. Later holds swap the
    /// current piece with the stored one, which spawns at the current position. There is no limit
    /// on how often a piece can be held. Only a falling piece can be held.
    /// </summary>
    public void hold()
    {
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return;
        }
        // holdObj is copied before clearObject destroys the piece's blocks and nulls curObj.
        if (firsthold)
        {
            //记录当前
            holdObj = new cubeobject(curObj);
            //清除当前，下落新方块
            clearObject();
            makeObject_preview();
            firsthold = false;
        }
        else
        {
            // The stored piece is copied before holdObj is overwritten with the current one, so a
            // failed swap can restore it.
            cubeobject newcubeobj = new cubeobject(holdObj);
            holdObj = new cubeobject(curObj);
            // A held piece that does not fit here stays held.
            if (false == makeObject_fix(newcubeobj))
            {
                holdObj = newcubeobj;
            }
        }
        // holdEvent fires even after a failed swap, so the hold widget redraws either way.
        if (holdEvent != null)
        {
            holdEvent();
        }
    }
    /// <summary>
    /// Signature shared by rotate, makeObject_change, moveleft and moveright so LastDownOp can wrap
    /// any of them.
    /// </summary>
    delegate bool DownOpFunc();
    /// <summary>
    /// Runs an action and, when it changed the piece, updates the lock delay. While budget remains,
    /// an action that leaves the piece resting restarts the lock timer and one that frees a resting
    /// piece restores the normal interval, both spending count; the budget of 10 thus covers 20
    /// sideways moves or 10 rotations. Once it is spent, waiting is cleared and a resting piece
    /// lands at its next step.
    /// </summary>
    private bool LastDownOp(DownOpFunc func, float count)
    {
        bool bChange = func();
        if (bChange)
        {
            if (fallOPcount > 0)
            {
                if (property.direction == 0)
                {
                    if (judgeMovedown() == 0)
                    {
                        fallOPcount -= count;
                        bWaitingfall = true;
                        time_fallspace = time_fallover;
                        fallCountSum = 0;
                    }
                    else if(bWaitingfall)
                    {
                        fallOPcount-=count;
                        bWaitingfall=false;
                        time_fallspace =time_fallspace_bak;
                    }
                }
                else if (property.direction == 1)
                {
                    if (judgeMoveup() == 0)
                    {
                        fallOPcount -= count;
                        bWaitingfall = true;
                        time_fallspace = time_fallover;
                        fallCountSum = 0;
                    }
                    else if(bWaitingfall)
                    {
                        fallOPcount -= count;
                        bWaitingfall = false;
                        time_fallspace =time_fallspace_bak;
                    }
                }
            }
            else
            {
                bWaitingfall = false;
                time_fallspace = time_fallspace_bak;
            }
        }
        return bChange;
    }

    /// <summary>
    /// changetype 0 rotates; changetype 1 swaps in a random piece and turns it 0 to 3 times at
    /// random, outside the lock-delay accounting. Once the state check passes, the change sound
    /// plays whether or not anything changed.
    /// </summary>
    public bool touchchange()
    {
        if (state_cube != CUBESTATE.CS_FALL)
        {
            return false;
        }
        bool bchange = false;
        if (property.changetype == 0)
        {
            //旋转
            bchange = LastDownOp(this.rotate, 1);
        }
        else if (property.changetype == 1)
        {
            //变换方块
            bchange = LastDownOp(this.makeObject_change, 1);
            if (bchange)
            {
                int rotateTime = UnityEngine.Random.Range(0,4);
                for (int i = 0; i < rotateTime; i++)
                {
                    this.rotate();
                }
            }
        }
        audiosc.playchange();
        return bchange;
    }
    /// <summary>
    /// Sideways moves cost half a lock reset, and the move sound plays even when the move fails.
    /// </summary>
    public void touchMoveLeft()
    {
        LastDownOp(this.moveleft, 0.5f);
        audiosc.playmove();
    }

    public void touchMoveRight()
    {
        LastDownOp(this.moveright,0.5f);
        audiosc.playmove();
    }

    /// <summary>
    /// Adds a rising row on the side the stack grows from. In invisible mode falling pauses and
    /// blocks show for 0.5 s before riselineOver hides them and resumes.
    /// </summary>
    public bool riseline()
    {
        bool bSuccess = false;
        if (property.direction == 0)
        {
            bSuccess= upriseline();
        }
        else if(property.direction==1)
        {
            bSuccess= downriseline();
        }
        if(bSuccess && property.bInvisible)
        {
            bfallingDelta = false;
            setInvisible(false);
            Invoke("riselineOver", 0.5f);
        }
        return bSuccess;
    }
    private void riselineOver()
    {
        setInvisible(true);
        bfallingDelta = true;
    }
    //“升行”
    private void risedelta()
    {
        // Runs once a second. A row rises when the counter hits 0, and the next tick, reaching -1,
        // resets it to riselinetime, so riselinetime 5 counts 4, 3, 2, 1, 0 (rise), 5, 4 and
        // raises a row every 6 seconds.
        curRisetime--;
        if (curRisetime < 0)
        {
            curRisetime = property.riselinetime;
        }
        else if (curRisetime == 0)
        {
            riseline();
        }

        if (riselineEvent != null)
        {
            riselineEvent();
        }
    }
    /// <summary>
    /// Counts hiding time down once a second; at 0 it cancels itself and shows all blocks, and
    /// since fallover only hides while the count is positive or -1, they stay visible for the rest
    /// of the level.
    /// </summary>
    private void disappeardelta()
    {
        curDisappearTime--;
        if (curDisappearTime <= 0)
        {
            CancelInvoke("disappeardelta");
            setInvisible(false);
        }
        if (disappearEvent != null)
        {
            disappearEvent();
        }
    }

    //初始化等级
    private void initlevel()
    {
        // Chooses the level table from tetris.curDifficult, 0..3 for speed sets and 100..103 for
        // feature sets with anything else using the first speed set, then applies level 0. Unlike
        // setLevel, it never sets disappearTime to -1 and sets no direction.
        switch (tetris.curDifficult)
        {
            case 0:
                {
                    levelist.AddRange(levelclass.speedlevel1);
                    break;
                }
            case 1:
                {
                    levelist.AddRange(levelclass.speedlevel2);
                    break;
                }
            case 2:
                {
                    levelist.AddRange(levelclass.speedlevel3);
                    break;
                }
            case 3:
                {
                    levelist.AddRange(levelclass.speedlevel4);
                    break;
                }
            case 100:
                {
                    levelist.AddRange(levelclass.featurelevel1);
                    break;
                }
            case 101:
                {
                    levelist.AddRange(levelclass.featurelevel2);
                    break;
                }
            case 102:
                {
                    levelist.AddRange(levelclass.featurelevel3);
                    break;
                }
            case 103:
                {
                    levelist.AddRange(levelclass.featurelevel4);
                    break;
                }
            default:
                {
                    levelist.AddRange(levelclass.speedlevel1);
                    break;
                }
        }

        curLevel = 0;
        levelclass.sLevelStruct mylevel = levelist[0];
        // time_fallspace_bak copies the level speed so speedup and the lock delay can return to
        // it.
        time_fallspace = mylevel.speed;
        time_fallover = mylevel.falltime;
        curLayerUnder = mylevel.layerCount;
        time_fallspace_bak = time_fallspace;

        //隐形设置
        if (mylevel.invisible)
        {
            property.bInvisible = true;
            property.disappearTime = 0;
        }
        else
        {
            property.bInvisible = false;
            if (mylevel.disappearTime > 0)
            {
                property.disappearTime = mylevel.disappearTime;
            }
            else
            {
                property.disappearTime = 0;
            }
        }

        //升行设置
        property.riselinetime = levelist[0].riselinetime;
    }

    //更新等级
    private void setLevel()
    {
        // Finds the level whose cumulative row range holds layerCount: with sizes 10, 10 and 15
        // the ends are 10, 20 and 35, so 12 rows select level 1 and curLayerUnder becomes 20, and
        // a jump past several levels lands straight on the match. A changed level copies its
        // speed, hiding, rise and direction settings and sets bLevelUp; counts past the last end
        // change nothing.
        if (curLevel >= levelist.Count - 1)
        {
            return;
        }
        int tempLayerCount = 0;
        for (int i = 0; i < levelist.Count; i++)
        {
            tempLayerCount += levelist[i].layerCount;
            if (layerCount < tempLayerCount)
            {
                if (i == curLevel)
                {

                }
                else
                {
                    curLevel = i;

                    //速度设置
                    time_fallspace = levelist[i].speed;
                    time_fallspace_bak = time_fallspace;
                    time_fallover = levelist[i].falltime;
                    //隐形
                    if (levelist[i].invisible)
                    {
                        property.bInvisible = true;
                        property.disappearTime = 0;
                    }
                    else
                    {
                        property.bInvisible = false;
                        if (levelist[i].disappearTime > 0)
                        {
                            property.disappearTime = levelist[i].disappearTime;
                        }
                        else if (levelist[i].disappearTime == -1)
                        {
                            property.disappearTime = -1;
                        }
                        else
                        {
                            property.disappearTime = 0;
                        }
                    }

                    //升行设置
                    property.riselinetime = levelist[i].riselinetime;
                    levelDir = levelist[i].direction;

                    levelClear = levelist[i].bClear;

                    //到下一级的行数
                    curLayerUnder = tempLayerCount;
                    if (i == levelist.Count - 1)
                    {
                        curLayerUnder = 999999;
                    }
                    bLevelUp = true;
                }
                break;
            }
        }
        if (levelEvent != null)
        {
            levelEvent();
        }
    }

    //升级
    private void levelUp()
    {
        // Starts the staged level-up: pause, show the notice, call levelUp_sub for derived
        // classes, then run levelUpImp after 1 s; each later stage waits 1 s only if it showed
        // something.
        audiosc.playlevelup();
        levelUpAnimlist.Clear();

        if (null != anim_levelUpObj)
        {
            GameObject levelUpObj = GameObject.Instantiate(anim_levelUpObj);
            levelUpObj.transform.SetParent(this.transform);
            levelUpAnimlist.Add(levelUpObj);
        }

        pauseCube();

        levelUp_sub();

        Invoke("levelUpImp", 1f);
    }
    protected virtual void levelUp_sub()
    {
    }
    /// <summary>
    /// Resets and redraws the rise countdown, announces rising rows and reverses gravity when the
    /// level's direction differs; the reverse animation plays only when switching to direction 1.
    /// </summary>
    private void levelUpImp()
    {
        bool bnext = false;
        curRisetime = property.riselinetime;
        if (riselineEvent != null)
        {
            riselineEvent();   //更新一下，否则会直接下一个计数器
        }
        if (property.riselinetime > 0 && null != anim_riselineObj)
        {
            GameObject riselineObj = GameObject.Instantiate(anim_riselineObj);
            riselineObj.transform.SetParent(this.transform);
            levelUpAnimlist.Add(riselineObj);
            bnext = true;
        }

        //转向
        if (levelDir != property.direction)
        {
            reverseGame();
            if (property.direction == 1 && null != anim_reverseObj)
            {
                GameObject reverseObj = GameObject.Instantiate(anim_reverseObj);
                reverseObj.transform.SetParent(this.transform);
                levelUpAnimlist.Add(reverseObj);

            }
            bnext = true;
        }

        if (bnext)
        {
            audiosc.playlevelup();
            Invoke("levelUpImp_delay", 1f);
        }
        else
        {
            levelUpImp_delay();
        }
    }
    /// <summary>
    /// Resets and redraws the disappear countdown and announces disappearing or invisible blocks
    /// before the last stage.
    /// </summary>
    private void levelUpImp_delay()
    {
        bool bnext = false;
        curDisappearTime = property.disappearTime;
        if (disappearEvent != null)
        {
            disappearEvent();   //更新一下，否则会直接下一个计数器
        }
        if (property.disappearTime > 0 || -1 == property.disappearTime)
        {
            bnext = true;
            if (null != anim_disappearObj)
            {
                GameObject disappearObj = GameObject.Instantiate(anim_disappearObj);
                disappearObj.transform.SetParent(this.transform);
                levelUpAnimlist.Add(disappearObj);
            }
        }
        if (property.bInvisible)
        {
            bnext = true;
            if (null != anim_invisibleObj)
            {
                GameObject invisibleObj = GameObject.Instantiate(anim_invisibleObj);
                invisibleObj.transform.SetParent(this.transform);
                levelUpAnimlist.Add(invisibleObj);
            }
        }
        if (bnext)
        {
            audiosc.playlevelup();
            Invoke("levelUpImp_delay_delay", 1f);
        }
        else
        {
            levelUpImp_delay_delay();
        }
    }
    /// <summary>
    /// Applies the new level's hiding, lets derived classes finish, resumes the timers without the
    /// 3.5 s count and spawns the next piece.
    /// </summary>
    private void levelUpImp_delay_delay()
    {
        if (property.disappearTime > 0)
        {
            setInvisible(true);
        }
        else if (-1 == property.disappearTime)
        {
            setInvisible(true);
        }
        if (property.bInvisible)
        {
            setInvisible(true);
        }

        levelUpEnd();
        continueCube(false);
        newBlockstart();
    }
    protected virtual void levelUpEnd()
    {
        
    }

    //重新开始
    protected void restart()
    {
        // Resets the game on the same board: selection lists, grid, queue, hold, score and level.
        // Unlike Start it spawns at once and starts only the rise countdown, not disappeardelta.
        cubeobject.seltypelist.Clear();
        cubeobject.seltypelist.AddRange(property.blocktypes);
        cubeobject.selrandomlist.Clear();
        cubeobject.selrandomlist.AddRange(property.blocktyperands);

        clearMatrix();
        curObj = null;
        preObjs.Clear();
        // holdObj is empty again, so the next hold is a first hold.
        holdObj = null;
        firsthold = true;

        this.score = 0;
        layerCount = 0;
        gameoverfillline = 0;
        // -1 makes setLevel apply the first level again, even from the last one.
        curLevel = -1;

        this.setLevel();
        this.makeObject_preview();

        state_cube = CUBESTATE.CS_FALL;
        bfallingDelta = true;
        if (property.riselinetime > 0)
        {
            curRisetime = property.riselinetime;
            InvokeRepeating("risedelta", 1, 1);
        }
    }
    //暂停
    public void pauseCube()
    {
        // Stops timed falling and both countdowns and shows hidden blocks; state_cube is left as
        // it is, and continueCube undoes the pause.
        bfallingDelta = false;
        CancelInvoke("risedelta");
        CancelInvoke("disappeardelta");
        setInvisible(false);
    }
    /// <summary>
    /// Optional countdown object shown while continueCube waits 3.5 s.
    /// </summary>
    public GameObject startcount;
    private void continueCube_delay()
    {
        continueCube(false);
    }
    //继续
    public void continueCube(bool bcount=true)
    {
        // With bcount the timers resume after 3.5 s. continueCubeImp restarts the repeating
        // invokes but keeps curRisetime and curDisappearTime, so both countdowns go on from where
        // they stopped.
        if (bcount)
        {
            if (null != startcount)
            {
                startcount.SetActive(true);
            }
            Invoke("continueCubeImp",3.5f);
        }
        else
        {
            continueCubeImp();
        }
    }
    private void continueCubeImp()
    {
        bfallingDelta = true;
        if (property.riselinetime > 0)
        {
            InvokeRepeating("risedelta", 1, 1);
        }
        if (property.disappearTime > 0)
        {
            InvokeRepeating("disappeardelta", 1, 1);
        }
    }
    //清空
    private void clearMatrix()
    {
        // Destroys every block, the falling piece's included, and empties all 26 rows.
        for (int i = 0; i < num_row; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                Destroy(matrix[i, j]);
                matrix[i, j] = null;
            }
        }
    }
    //加速
    public void speedup()
    {
        // Soft drop: a tenth of the normal interval with a 0.01 s floor, e.g. 0.5 s becomes 0.05
        // s; ignored when already faster, during a lock delay, or when the normal interval is
        // under 0.01 s.
        if (time_fallspace < time_fallspace_bak)
        {
            return;
        }
        if (bWaitingfall)
        {
            return;
        }
        if (time_fallspace_bak < 0.01f)
        {
            return;
        }
        time_fallspace = time_fallspace_bak / 10;
        if (time_fallspace < 0.01f)
        {
            time_fallspace = 0.01f;
        }
        audiosc.playmove();
    }
    //还原
    public void speednormal()
    {
        // Skipped during a lock delay so the lock interval held in time_fallspace is kept.
        if (bWaitingfall)
        {
            return;
        }
        time_fallspace = time_fallspace_bak;
    }

    /// <summary>
    /// All six event types take no arguments.
    /// </summary>
    public delegate void makeObjDelegate();
    public delegate void holdDelegate();
    public delegate void riselineDelegate();
    public delegate void disappearDelegate();
    public delegate void scoreDelegate();
    public delegate void levelDelegate();

    //隐身状态
    protected void setInvisible(bool inv=true)
    {
        // Hides blocks by setting their material colour to white with alpha 0, or shows them with
        // opaque white; the current piece's cells are then set opaque in both cases, so the
        // falling piece stays visible.
        for (int i = 0; i < num_row; i++)
        {
            for (int j = 0; j < num_col; j++)
            {
                if (null == matrix[i, j])
                {
                    continue;
                }
                Color c;
                if (inv)
                {
                    c = Color.white;
                    c.a = 0;
                }
                else
                {
                    c = Color.white;
                }
                matrix[i, j].GetComponent<SpriteRenderer>().material.color = c;
            }
        }
        for (int i = 0; i < curObj.num_row; i++)
        {
            for (int j = 0; j < curObj.num_col; j++)
            {
                if (curObj.matrix[i][j] <= 0)
                {
                    continue;
                }
                Vector3 objpos = new Vector3(cubeObjPos.x + i, cubeObjPos.y + j);
                if (objpos.x < 0 || objpos.x >= num_row || objpos.y < 0 || objpos.y >= num_col)
                {
                    continue;
                }
                if (null != matrix[(int)objpos.x, (int)objpos.y])
                {
                    Color c = Color.white;
                    matrix[(int)objpos.x, (int)objpos.y].GetComponent<SpriteRenderer>().material.color = c;
                }
            }
        }
    }
    /// <summary>
    /// Wrapper used by levelUpImp to flip gravity through reverseMatrix.
    /// </summary>
    private void reverseGame()
    {
        reverseMatrix();
    }
}
