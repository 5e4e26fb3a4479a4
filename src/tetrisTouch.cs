/*
 * Turns player input into moves on the cube component every frame. The keyboard is always read,
 * then one of three touch schemes chosen by tetris.data.curOp: swipes and taps (0 or any other
 * value), on-screen buttons (1) or split-screen halves (2). Nothing runs while setObj is active,
 * and tetris.bDotouch lets only one instance act per frame. Held buttons and screen halves move
 * once at once, then repeat through InvokeRepeating until release or until curOp changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class tetrisTouch : MonoBehaviour {
	/// <summary>
	/// Seconds a button or screen half must be held before auto-repeat starts; after that it
	/// repeats every 0.1 s.
	/// </summary>
	private const float firstRepeatDelta = 0.3f;

	public GameObject setObj;			//设置界面

	public GameObject buttonObj;		//四个button触控界面
	public GameObject screenObj;		//左右二分屏触屏
	/// <summary>
	/// Static, so every instance shares the component found in Start; an object named "cube" must
	/// exist before input arrives.
	/// </summary>
	private static cube cubeSc = null;		//方块多边界类
	private static bool btouching = false;	//手触摸屏幕标志
	private static bool bmoving = false;	//边界滑动标志
	private static bool bdowning = false;	//向下快速滑动标志
	private float moveXdelta = 0; 			//x当前滑动距离
	private float moveYdelta = 0;			//y当前滑动距离

	//触控位置
	public GameObject Scn_change1;
	public GameObject Scn_change2;
	public GameObject Scn_down;
	private bool bScn_downing = false;

	public GameObject Btn_left;
	public GameObject Btn_right;
	public GameObject Btn_down;
	public GameObject Btn_change;

    private void Start()
    {
		GameObject temobj = GameObject.Find ("cube");	//这里寻找边界实例
		if (null != temobj) {
			cubeSc = temobj.GetComponent<cube> ();
		}
		setOp ();
    }

	/// <summary>
	/// Public hook that reruns setOp so the visible panel follows the current curOp.
	/// </summary>
	public void OpChangeEvent(){
		setOp ();
	}

	/// <summary>
	/// Only moves the panel for the current option to its saved y; which panel is visible is left
	/// unchanged.
	/// </summary>
	public void OpPosEvent (){
		if (tetris.data.curOp == 1) {
			buttonObj.transform.position = new Vector3 (0, tetris.data.curBtnPos);			
		} else if (tetris.data.curOp == 2) {
			screenObj.transform.position = new Vector3 (0, tetris.data.curScnPos);			
		}
	}
		
	/// <summary>
	/// Both panels are hidden first, so curOp 0 or any unknown value shows neither; x is always 0.
	/// </summary>
	private void setOp(){
		buttonObj.SetActive (false);
		screenObj.SetActive (false);
		if (tetris.data.curOp == 1) {
			buttonObj.SetActive (true);
			buttonObj.transform.position = new Vector3 (0, tetris.data.curBtnPos);
		} else if (tetris.data.curOp == 2) {
			screenObj.SetActive (true);
			screenObj.transform.position = new Vector3 (0, tetris.data.curScnPos);
		}
	}


	private void Update(){
		if (tetris.bDotouch == true) {
			return;		//当前帧已经触控 返回
		}
		// tetris.Update clears this flag, so the next frame can handle input again.
		tetris.bDotouch = true;

		// While the settings panel is open, all keyboard and touch input is ignored.
		if (setObj.activeSelf == true) {
			return;
		}

		// At most one key branch runs per frame. LeftControl holds the piece and blocks the A
		// press that frame; A's release is read whatever else was pressed.
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			cubeSc.touchMoveLeft ();
		} else if (Input.GetKeyDown (KeyCode.RightArrow)) {
			cubeSc.touchMoveRight ();
		} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
			cubeSc.touchchange ();
		} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
			cubeSc.downstep ();
		} else if (Input.GetKeyDown (KeyCode.Space)) {
			cubeSc.fall ();
		}else if (Input.GetKeyDown (KeyCode.LeftControl)) {
			cubeSc.hold ();
		} else if (Input.GetKeyDown (KeyCode.A)) {
			cubeSc.speedup ();
		}
		if (Input.GetKeyUp (KeyCode.A)) {
			cubeSc.speednormal ();
		}
		
		switch (tetris.data.curOp) {
		case 0:					//手触控
			Op_touch ();
			break;
		case 1:					//button
			Op_button();
			break;
		case 2:					//屏幕
			Op_screen();
			break;
		default :
			Op_touch ();
			break;
		}
	}
		

	//--------------------------手形像交互---------------------

	private void Op_touch(){
		if (Input.touchCount > 0) {
			Touch tch = Input.GetTouch (Input.touchCount - 1);	//游戏中终止并重新开始时，
																//touchcount仍为1，直接获取index 0的touch
																//会报异常
			if (touchBegin (tch)) {							//开始触控

			} else if (btouching == true) {						//已经开始触控

				calPos (tch);					//计算滑动距离

				// At most one action per frame. Each horizontal move uses up one sensitivity step,
				// so a long swipe moves several cells over the following frames.
				if (touchLeft (tch)) {			//向左
					;
				} else if (touchRight (tch)) {	//向右
					;					
				} else if (touchDown (tch)) {	//向下
					;					
				} else if (touchChange (tch)) {	//旋转
					;
				}
			}
			touchEnd (tch);					//结束触控
		}
	}

	//触控开始
	private bool touchBegin(Touch tch){
		if (tch.phase == TouchPhase.Began) {
			btouching = true;
			return true;
		}
		return false;
	}

	//计算滑动距离
	private void calPos(Touch tch){
		// The total grows while the swipe keeps one direction and restarts from the new delta on
		// reversal: 20 then -5 gives -5. For x, zero counts as positive; for y, zero matches
		// either sign.
		if ((moveXdelta >= 0 && tch.deltaPosition.x >= 0) || (moveXdelta < 0 && tch.deltaPosition.x < 0)) {
			moveXdelta += tch.deltaPosition.x;
		} else {
			moveXdelta = tch.deltaPosition.x;
		}
		if ((moveYdelta >= 0 && tch.deltaPosition.y >= 0) || (moveYdelta <= 0 && tch.deltaPosition.y <= 0)) {
			moveYdelta += tch.deltaPosition.y;
		} else {
			moveYdelta = tch.deltaPosition.y;
		}
	}

	//方向判断  向左
	private bool touchLeft(Touch tch){
		// Horizontal moves need x to dominate y, so a diagonal swipe counts as whichever axis
		// travelled further.
		if (Mathf.Abs (moveXdelta) > Mathf.Abs(moveYdelta)) {
			if (moveXdelta < -tetris.data.moveSensitiveX) {
				cubeSc.touchMoveLeft ();
				// Keeps the remainder: with sensitivity 30, -70 moves left and leaves -40, and a
				// further -5 next frame moves again, leaving -15.
				moveXdelta += tetris.data.moveSensitiveX;
				bmoving = true;
				return true;
			}
		}
		return false;
	}

	//方向判断  向右
	private bool touchRight(Touch tch){
		if (Mathf.Abs (moveXdelta) > Mathf.Abs(moveYdelta)) {
			if (moveXdelta > tetris.data.moveSensitiveX) {
				cubeSc.touchMoveRight ();
				moveXdelta -= tetris.data.moveSensitiveX;
				bmoving = true;
				return true;
			}
		}
		return false;
	}

	//方向判断  瞬间下降
	private bool touchFall(Touch tch){

		return false;
	}

	//方向判断  向下
	private bool touchDown(Touch tch){
		// Which way to swipe depends on cube.property.direction: down for 0, up for 1. It only
		// speeds the piece up, and touchEnd restores normal speed.
		if (cube.property.direction == 0) {
			if (moveYdelta < -tetris.data.moveSensitiveY) {
				cubeSc.speedup ();
				bmoving = true;
				return true;
			}
		} else if (cube.property.direction == 1) {
			if (moveYdelta > tetris.data.moveSensitiveY) {
				cubeSc.speedup ();
				bmoving = true;
				return true;
			}
		}
		return false;
	}

	//方向判断  转化形状
	private bool touchChange(Touch tch){
		// A touch that ends without any move is a tap, which rotates.
		if (tch.phase == TouchPhase.Ended) {
			if (bmoving == false) {
				cubeSc.touchchange ();
				return true;
			}
		}
		return false;
	}

	//触控结束  还原各种标志
	private bool touchEnd(Touch tch){
		// Runs every frame after the direction checks, so an ended or cancelled touch always
		// resets speed and swipe totals.
		if (tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled) {
			btouching = false;
			cubeSc.speednormal ();
			moveXdelta = 0;
			moveYdelta = 0;
			bmoving = false;
			return true;
		}
		return false;
	}

	//触控矫正  暂停形状后,复原形状
	public static void forcetouchEnd(){
		cubeSc.speednormal ();
		bmoving = false;
	}




	//------游戏触控左右分屏 -------
	private void Op_screen(){
		if (screenObj.activeSelf == false) {
			return;
		}

		if (Input.touchCount > 0) {
			Touch tch = Input.GetTouch (Input.touchCount - 1);	//游戏中终止并重新开始时，
																//touchcount仍为1，直接获取index 0的touch
																//会报异常
			if (tch.phase == TouchPhase.Began) {
				
				// Each hit box is 2 by 2 world units around its marker. Rotate is tested first,
				// then down, and any other touch picks a side by comparing its pixel x with half
				// the camera width.
				if (tetris.touchTouchRect (Scn_change1,1f,1f) || tetris.touchTouchRect(Scn_change2,1,1)) {		//旋转按钮
					cubeSc.touchchange();
				} else if (tetris.touchTouchRect(Scn_down,1f,1f)) {				//下落按钮
					cubeSc.speedup ();
					bScn_downing = true;
				} else if (tch.position.x < (Camera.main.pixelWidth / 2)) {		//左右背景
					scn_left();
					// Moves at once, then repeats after firstRepeatDelta every 0.1 s until the
					// touch ends.
					InvokeRepeating ("scn_left", firstRepeatDelta, 0.1f);
				} else {
					scn_right();
					InvokeRepeating ("scn_right", firstRepeatDelta, 0.1f);
				}
			} else if (tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled) {
				if (bScn_downing == true) {
					cubeSc.speednormal ();
					bScn_downing = false;
				}
				CancelInvoke ("scn_left");
				CancelInvoke ("scn_right");
			}
		}
	}


	private void scn_left(){
		// Cancels its own repeat if the control option changed away from 2 while the screen was
		// held.
		if (tetris.data.curOp == 2) {
			cubeSc.touchMoveLeft ();
		} else {
			CancelInvoke ("scn_left");
		}
	}

	private void scn_right(){
		if (tetris.data.curOp == 2) {
			cubeSc.touchMoveRight ();
		} else {
			CancelInvoke ("scn_right");
		}
	}

	//------游戏触控Button -------
	private void Op_button(){
		if (buttonObj.activeSelf == false) {
			return;
		}
		if (Input.touchCount > 0) {
			Touch tch = Input.GetTouch (Input.touchCount - 1);	//游戏中终止并重新开始时，
			//touchcount仍为1，直接获取index 0的touch
			//会报异常
			if (tch.phase == TouchPhase.Began) {
				if (tetris.touchTouchRect (Btn_left, 1f, 1f)) {				//左键
					btn_moveleft ();
					InvokeRepeating ("btn_moveleft", firstRepeatDelta, 0.1f);
				} else if (tetris.touchTouchRect (Btn_right, 1f, 1f)) {		//右键
					btn_moveright ();
					InvokeRepeating ("btn_moveright", firstRepeatDelta, 0.1f);
				} else if (tetris.touchTouchRect (Btn_down, 1f, 1f)) {		//下键
					// Speed-up lasts until any touch ends or is cancelled.
					cubeSc.speedup ();
				} else if (tetris.touchTouchRect (Btn_change, 1f, 1f)) {	//旋转
					cubeSc.touchchange ();
				}
			} else if (tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled) {
				// Any release or cancel resets speed, whichever button was pressed.
				cubeSc.speednormal ();
				CancelInvoke ("btn_moveleft");
				CancelInvoke ("btn_moveright");
			}
		}
	}

	private void btn_moveleft(){
		// Cancels its own repeat if the control option changed away from 1 while the button was
		// held.
		if (tetris.data.curOp == 1) {
			cubeSc.touchMoveLeft ();
		}else {
			CancelInvoke ("btn_moveleft");
		}
	}

	private void btn_moveright(){
		if (tetris.data.curOp == 1) {
			cubeSc.touchMoveRight ();
		}else {
			CancelInvoke ("btn_moveright");
		}
	}
}
