/*
 * Drives a settings panel. On start it localizes labels, hooks the tetrisTouch handlers on the
 * "OP" object to its events, and places selection frames from saved settings in tetris.data and
 * cube.property. Each frame Update reads the last touch. That touch either drags the active
 * sensitivity or position slider or, on release, is tried against the music, control mode,
 * direction, back and end buttons in that order. Changes are written to tetris.data or
 * cube.property and saved with tetris.writeconfig. The main camera blur is enabled only while the
 * panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class gamesetting : MonoBehaviour {
	public GameObject audioObj;
	audioSc audiosc;
	public enum eSETSCENE {
		SS_BEGIN,
		SS_GAME,
	};
	public eSETSCENE setscene = eSETSCENE.SS_GAME;
	
	public GameObject mainCamera;
	
	/// <summary>
	/// Slot 0 is the music off button; the other slots pair with MusicName sprites of the same
	/// index.
	/// </summary>
	public GameObject[] MusicBtn = new GameObject[3];
	public Sprite[] MusicName = new Sprite[3];
	public GameObject musicNameObj;
	public GameObject Musicframe;
	
	public GameObject Op_touch;
	public GameObject Op_button;
	public GameObject Op_screen;
	public GameObject Op_frame;
	
	public GameObject slider_touch;
	public GameObject slider_touch_block;
	
	public GameObject slider_button;
	public GameObject slider_button_block;

	public GameObject slider_screen;
	public GameObject slider_screen_block;
	
	public GameObject Dir_CW;
	public GameObject Dir_CCW;
	public GameObject DirFrame;
	
	public GameObject backObj;
	public GameObject endgameObj;
	
	public GameObject musictitle;
	public GameObject Optitle;
	public GameObject dirtitle;
	public GameObject sensititle;
	public GameObject postitle_btn;
	public GameObject postitle_scrn;
	public Sprite localCN_music;
	public Sprite localCN_operation;
	public Sprite localCN_direction;
	public Sprite localCN_touch;
	public Sprite localCN_button;
	public Sprite localCN_screen;
	public Sprite localCN_sensitive;
	public Sprite localCN_position;
	public Sprite localCN_back;
	public Sprite localCN_end;

	/// <summary>
	/// Raised by touchOp after tetris.data.curOp is set.
	/// </summary>
	public delegate void OpChangeDele ();
	public event OpChangeDele OpChangeEvent;

	/// <summary>
	/// Raised while dragging the button or screen position slider, so subscribers can follow the
	/// new position live.
	/// </summary>
	public delegate void OpPosDele ();
	public event OpPosDele OpPosEvent;

	public delegate void MusicChangeDele ();
	public event MusicChangeDele MusicChangeEvent;

	// Use this for initialization
	void Start () {
		localize();

		audiosc = audioObj.GetComponent<audioSc>();
		// Without an "OP" object or a tetrisTouch on it, the events have no subscribers and are
		// raised only behind null checks.
		GameObject OPobj = GameObject.Find("OP");
		if(null != OPobj) {
			tetrisTouch tTouch = OPobj.GetComponent<tetrisTouch>();
			if(tTouch != null) {
				OpChangeEvent += tTouch.OpChangeEvent;
				OpPosEvent += tTouch.OpPosEvent;
			}
		}
		
		if(false == tetris.data.musicOn) {
			Musicframe.transform.position = MusicBtn[0].transform.position;
			musicNameObj.GetComponent<SpriteRenderer>().sprite = MusicName[0];
		}
		else {
			int index = 0;
			switch(tetris.curStyle) {
			case (int)tetris.STYLE.STYLE_RETRO:
				index = tetris.data.music_gameboy;
				break;
			case (int)tetris.STYLE.STYLE_MODEL:
				index = tetris.data.music_model;
				break;
			case (int)tetris.STYLE.STYLE_LIGHT:
				index = tetris.data.music_light;
				break;
			case (int)tetris.STYLE.STYLE_PENCIL:
				index = tetris.data.music_pencil;
				break;
			case (int)tetris.STYLE.STYLE_TRAPEZOID:
				index = tetris.data.music_trapezoid;
				break;
			}
			// Slot 0 is the off button, so stored track index n is shown on button n + 1;
			// music_model 0, for example, selects MusicBtn[1] and MusicName[1].
			Musicframe.transform.position = MusicBtn[index + 1].transform.position;
			musicNameObj.GetComponent<SpriteRenderer>().sprite = MusicName[index + 1];
		}

		showOp();

		// A rotateDir matching neither value leaves DirFrame where the scene placed it.
		switch(cube.property.rotateDir) {
		case (int)cube.ROTATE_DIR.CLOCK_WISE:
			DirFrame.transform.position = Dir_CW.transform.position;
			break;
		case (int)cube.ROTATE_DIR.ANTI_CLOCK_WISE:
			DirFrame.transform.position = Dir_CCW.transform.position;
			break;
		}
	}

	void Update () {
		// Once tetris.bDotouch is set, this and any other check of it skip touch handling; the
		// flag is claimed here before the active check.
		if(tetris.bDotouch) {
			return;
		}
		tetris.bDotouch = true;

		if(!gameObject.activeSelf) {
			return;
		}

		if(Input.touchCount > 0) {
			// Only the most recent touch is examined; earlier simultaneous touches are ignored.
			Touch tch = Input.GetTouch(Input.touchCount - 1);
			if(tch.phase == TouchPhase.Began) {
				// A drag can start only on the block of the slider for the current control mode,
				// the one slider showOp leaves active.
				if(tetris.data.curOp == 0) {
					if(tetris.touchTouchRect(slider_touch_block, 0.5f, 0.5f)) {
						bSliding = true;
					}
				}
				else if(tetris.data.curOp == 1) {
					if(tetris.touchTouchRect(slider_button_block, 0.5f, 0.5f)) {
						bSliding = true;
					}
				}
				else if(tetris.data.curOp == 2) {
					if(tetris.touchTouchRect(slider_screen_block, 0.5f, 0.5f)) {
						bSliding = true;
					}
				}
			}
			else if(tch.phase == TouchPhase.Moved) {
				if(bSliding) {
					moveSensitive(tch);
				}
			}
			else if(tch.phase == TouchPhase.Ended) {
				// A release that ends a drag only saves the slider value and is never treated as a
				// button tap.
				if(bSliding) {
					bSliding = false;
					tetris.writeconfig();
				}
				else {
					// Handlers are tried in order and the first hit ends processing, so
					// overlapping hit areas resolve to the earlier check.
					if(touchMusic(tch)) {
						return;
					}
					if(touchOp()) {
						return;
					}
					if(touchDir(tch)) {
						return;
					}
					if(touchBack()) {
						return;
					}
					if(touchEnd()) {
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// True from a touch beginning on the active slider block until that touch ends; while set,
	/// moves drag the block and the release saves instead of pressing a button.
	/// </summary>
	private bool bSliding;

	/// <summary>
	/// Tapping the mode already selected still counts as a change: it replays the sound, refreshes,
	/// raises OpChangeEvent and saves.
	/// </summary>
	bool touchOp() {
		bool bChangeOp = false;
		if(tetris.touchTouchRect(Op_touch, 0.5f, 0.5f)) {
			tetris.data.curOp = 0;
			bChangeOp = true;
		}
		else if(tetris.touchTouchRect(Op_button, 0.5f, 0.5f)) {
			tetris.data.curOp = 1;
			bChangeOp = true;
		}
		else if(tetris.touchTouchRect(Op_screen, 0.5f, 0.5f)) {
			tetris.data.curOp = 2;
			bChangeOp = true;
		}
		if(bChangeOp) {
			audiosc.playbutton1();
			showOp();

			if(OpChangeEvent != null) {
				OpChangeEvent();
			}
			tetris.writeconfig();
		}
		return bChangeOp;
	}

	/// <summary>
	/// Block x here is the inverse of the mapping in moveSensitive, so a saved value reappears
	/// where it was dragged.
	/// </summary>
	void showOp() {
		if(tetris.data.curOp == 0) {
			Op_frame.transform.position = Op_touch.transform.position;
			slider_touch.SetActive(true);
			slider_button.SetActive(false);
			slider_screen.SetActive(false);

			Vector3 pos = slider_touch_block.transform.position;
			// moveSensitiveX 30 puts the block at x 0 and 54 puts it at 2.4, the right drag limit.
			pos.x = (tetris.data.moveSensitiveX - 30) / 10f;
			slider_touch_block.transform.position = pos;
		}
		else if(tetris.data.curOp == 1) {
			Op_frame.transform.position = Op_button.transform.position;
			slider_touch.SetActive(false);
			slider_button.SetActive(true);
			slider_screen.SetActive(false);

			Vector3 pos = slider_button_block.transform.position;
			// curBtnPos -2 maps to x 0 and 4 maps to x 2.4.
			pos.x = (tetris.data.curBtnPos + 2f) / 2.5f;
			slider_button_block.transform.position = pos;
		}

		// A curOp outside 0 to 2 leaves the frame and sliders as they were.
		if(tetris.data.curOp == 2) {
			Op_frame.transform.position = Op_screen.transform.position;
			slider_touch.SetActive(false);
			slider_button.SetActive(false);
			slider_screen.SetActive(true);
			
			Vector3 pos = slider_screen_block.transform.position;
			pos.x = (tetris.data.curScnPos + 3.2f) / 2.5f;
			slider_screen_block.transform.position = pos;
		}
	}

	bool touchDir(Touch tch) {

		if(tetris.touchTouchRect(Dir_CW, 0.5f, 0.5f)) {
			audiosc.playbutton1();
			// The CW button stores CLOCK_WISE and the CCW button stores ANTI_CLOCK_WISE; Start
			// uses the same pairing to place DirFrame.
			cube.property.rotateDir = (int)cube.ROTATE_DIR.CLOCK_WISE;
			DirFrame.transform.position = Dir_CW.transform.position;
			tetris.writeconfig();
			return true;
		}
		else if(tetris.touchTouchRect(Dir_CCW, 0.5f, 0.5f)) {
			audiosc.playbutton1();
			cube.property.rotateDir = (int)cube.ROTATE_DIR.ANTI_CLOCK_WISE;
			DirFrame.transform.position = Dir_CCW.transform.position;
			tetris.writeconfig();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only buttons 0 and 1 respond: 0 clears musicOn and stops music, 1 sets it and plays the
	/// track saved for the current style. The name sprite uses the same index as the button.
	/// </summary>
	bool touchMusic(Touch tch) {
		for(int i = 0; i < MusicBtn.Length; i++) {
			if(tetris.touchTouchRect(MusicBtn[i], 0.5f, 0.5f) && i <= 1) {
				audiosc.playbutton1();
				Musicframe.transform.position = MusicBtn[i].transform.position;
				musicNameObj.GetComponent<SpriteRenderer>().sprite = MusicName[i];
				if(i == 0) {
					tetris.data.musicOn = false;
					audiosc.stopmusic();
				}
				else {
					tetris.data.musicOn = true;
					switch(tetris.curStyle) {
					case (int)tetris.STYLE.STYLE_RETRO:
						audiosc.playmusic(tetris.data.music_gameboy);
						break;
					case (int)tetris.STYLE.STYLE_MODEL:
						audiosc.playmusic(tetris.data.music_model);
						break;
					case (int)tetris.STYLE.STYLE_LIGHT:
						audiosc.playmusic(tetris.data.music_light);
						break;
					case (int)tetris.STYLE.STYLE_PENCIL:
						audiosc.playmusic(tetris.data.music_pencil);
						break;
					case (int)tetris.STYLE.STYLE_TRAPEZOID:
						audiosc.playmusic(tetris.data.music_trapezoid);
						break;
					}
				}
				tetris.writeconfig();
				return true;
			}
		}
		return false;
	}

	bool touchEnd() {
		// With no end button assigned, this handler reports no hit.
		if(null == endgameObj) {
			return false;
		}
		if(tetris.touchTouchRect(endgameObj, 1f, 1f)) {
			audiosc.playbutton3();
			// The panel is hidden first, then loadscene is handed to game_trans.end as the
			// callback that loads the "begin" scene.
			gameObject.SetActive(false);
			game_trans gameTrans = Camera.main.GetComponent<game_trans>();
			gameTrans.end(loadscene);
			return true;
		}
		return false;
	}

	void loadscene() {
		SceneManager.LoadScene("begin");
	}

	bool touchBack() {
		if(null == backObj) {
			return false;
		}
		if(tetris.touchTouchRect(backObj, 1f, 1f)) {
			// In the game scene, closing the panel resumes the cube through continueCube(true); in
			// the begin scene it only hides the panel.
			if(setscene == eSETSCENE.SS_GAME) {
				cube objCube = GameObject.Find("cube").GetComponent<cube>();
				objCube.continueCube(true);
			}
			gameObject.SetActive(false);
			audiosc.playbutton2();
			return true;
		}
		return false;
	}

	void moveSensitive(Touch tch) {
		GameObject objBlock = null;
		switch(tetris.data.curOp) {
		case 0:
			objBlock = slider_touch_block;
			break;
		case 1:
			objBlock = slider_button_block;
			break;
		case 2:
			objBlock = slider_screen_block;
			break;
		}

		Vector3 pos = objBlock.transform.position;
		// The block follows the touch horizontally in world space; its y and z stay unchanged.
		pos.x = Camera.main.ScreenToWorldPoint(tch.position).x;
		// Positions beyond ±2.4 are dropped rather than clamped, so block and value stay at the
		// last in-range point.
		if(pos.x < -2.4f || pos.x > 2.4f) {
			return;
		}
		objBlock.transform.position = pos;

		if(tetris.data.curOp == 0) {
			// Truncation applies twice: x 1.27 gives (int)42.7 = 42 and Y = (int)63.0 = 63. Over
			// -2.4 to 2.4, X runs from about 6 to 54.
			int moveSensi = (int)(30 + pos.x * 10);
			tetris.data.moveSensitiveX = moveSensi;
			tetris.data.moveSensitiveY = (int)(moveSensi * 1.5f);
		}
		else if(tetris.data.curOp == 1) {
			// x from -2.4 to 2.4 gives curBtnPos from -8 to 4; saving waits until the touch ends.
			tetris.data.curBtnPos = pos.x * 2.5f - 2f;
			if(OpPosEvent != null) {
				OpPosEvent();
			}
		}
		else if(tetris.data.curOp == 2) {
			// x from -2.4 to 2.4 gives curScnPos from -9.2 to 2.8.
			tetris.data.curScnPos = pos.x * 2.5f - 3.2f;
			if(OpPosEvent != null) {
				OpPosEvent();
			}
		}
	}

	void OnEnable() {
		// Blur stays on for as long as the panel is enabled.
		BlurOptimized bo = mainCamera.GetComponent<BlurOptimized>();
		if(bo != null) {
			bo.enabled = true;
		}
	}

	void OnDisable() {
		// OnDisable also runs when the object is destroyed, so the camera reference is checked
		// before use.
		if(null != mainCamera) {
			BlurOptimized bo = mainCamera.GetComponent<BlurOptimized>();
			if(bo != null) {
				bo.enabled = false;
			}
		}
	}
	
	void localize() {
		// Only Simplified Chinese swaps sprites; other languages keep those assigned in the scene.
		if(Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			musictitle.GetComponent<SpriteRenderer>().sprite = localCN_music;
			Optitle.GetComponent<SpriteRenderer>().sprite = localCN_operation;
			Op_touch.GetComponent<SpriteRenderer>().sprite = localCN_touch;
			Op_button.GetComponent<SpriteRenderer>().sprite = localCN_button;
			Op_screen.GetComponent<SpriteRenderer>().sprite = localCN_screen;
			sensititle.GetComponent<SpriteRenderer>().sprite = localCN_sensitive;
			postitle_btn.GetComponent<SpriteRenderer>().sprite = localCN_position;
			postitle_scrn.GetComponent<SpriteRenderer>().sprite = localCN_position;
			dirtitle.GetComponent<SpriteRenderer>().sprite = localCN_direction;
			backObj.GetComponent<SpriteRenderer>().sprite = localCN_back;
			if(null != endgameObj) {
				endgameObj.GetComponent<SpriteRenderer>().sprite = localCN_end;
			}
		}
	}
}
