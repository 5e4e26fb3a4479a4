/*
 * Builds each scene's objects when the engine calls Build with a scene name. Every scene gets a
 * tetris object, the camera and the audio object. "init", "begin" and "select" then get their own
 * objects, and any other name builds a game board whose look comes from the name after its first
 * five characters. Helpers make named objects at world positions, optional sprites named after
 * what they show, hidden panels, rows of digit slots and block prefabs with animation events. The
 * scripts' public fields are filled with these objects directly or, for the select_blocks block
 * fields, by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

// Builds the scenes the scripts load, as Unity would from its scene files: the objects the scripts
// look up, every public field they read, blank named placeholders for art and sound, and the
// animation clips whose events call the scripts.
public static class Scenes
{
	/// <summary>
	/// Each name becomes a child of the blocks group and is stored in the select_blocks field named
	/// block_ plus the name.
	/// </summary>
	static readonly string[] pieces = { "dot", "two", "three", "l3", "o", "i", "ll", "lr", "zl", "zr", "t", "cross", "bigl", "bigt", "n", "gunl", "gunr", "corner", "rectail_l", "rectail_r", "taill_l", "taill_r", "smallF_l", "smallF_r", "BigZ_l", "BigZ_r", "longZ_l", "longZ_r" };
	/// <summary>
	/// Sprite names for the modes, used in this order on the select page, the game title and the
	/// game-over panel.
	/// </summary>
	static readonly string[] modes = { "classic", "four", "five", "full", "custom" };
	/// <summary>
	/// A look's index here is the style number Game receives. 0, 1 and 4 pick their own board,
	/// preview, blocks and extras, while 2 and 3 use the plain ones.
	/// </summary>
	static readonly string[] looks = { "gameboy", "model", "light", "pencil", "trapezoid" };
	/// <summary>
	/// Shared by empty digits. Its one-space name draws as a blank in Host.Screen rather than being
	/// skipped like an empty name.
	/// </summary>
	static readonly Sprite blank = new Sprite(" ");
	static readonly Sprite[] digits = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToArray();

	/// <summary>
	/// Runs at the end of the frame in which a load was asked for, after every root object not
	/// marked to keep has been destroyed.
	/// </summary>
	public static void Build(string scene)
	{
		new GameObject("tetris").AddComponent<tetris>();
		GameObject camera = Camera();
		GameObject audio = Audio(scene);
		switch (scene)
		{
			case "init":
				new GameObject("init").AddComponent<initgame>();
				break;
			case "begin":
				Begin(audio);
				break;
			case "select":
				Select(audio);
				break;
			default:
				// Substring(5) throws for a name shorter than five characters. A rest not in looks
				// gives style -1, which builds the plain board with none of the style extras.
				Game(scene, System.Array.IndexOf(looks, scene.Substring(5)), camera, audio);
				break;
		}
	}

	static Sprite S(string name) { return new Sprite(name); }
	static Sprite[] S(params string[] names) { return names.Select(n => new Sprite(n)).ToArray(); }

	static GameObject Obj(string name, float x, float y, GameObject parent = null, string sprite = null, int order = 0)
	{
		var go = new GameObject(name);
		// The parent is set before the position, and position is in world units, so children sit
		// exactly at the given coordinates whatever their parent's place.
		if (parent != null) go.transform.SetParent(parent.transform);
		go.transform.position = new Vector3(x, y);
		// Without a sprite name no SpriteRenderer is added, so the object never shows in
		// Host.Screen.
		if (sprite != null)
		{
			SpriteRenderer r = go.AddComponent<SpriteRenderer>();
			r.sprite = S(sprite);
			r.sortingOrder = order;
		}
		return go;
	}

	// An object that starts inactive, so its OnEnable waits until it is shown.
	static GameObject Hidden(string name, float x, float y, GameObject parent = null)
	{
		// Children made under it are inactive in the hierarchy as well, so GameObject.Find and
		// Host.Screen skip them until it is shown.
		GameObject go = Obj(name, x, y, parent);
		go.SetActive(false);
		return go;
	}

	// Digit slots, ones digit first and rightmost, 0.35 apart.
	static GameObject[] Digits(GameObject parent, int count, float x, float y, int order = 0)
	{
		// For count 2 at x = 4.8, digit0 sits at 4.8 and digit1 at 4.45, one Host.Screen column
		// apart.
		return Enumerable.Range(0, count).Select(i => Obj("digit" + i, x - i * 0.35f, y, parent, " ", order)).ToArray();
	}

	static GameObject Camera()
	{
		GameObject go = Obj("Main Camera", 0, 0);
		Camera cam = go.AddComponent<Camera>();
		// This makes the view 19.2 world units tall, from -9.6 to 9.6.
		cam.orthographicSize = 9.6f;
		go.AddComponent<game_trans>();
		go.AddComponent<ScreenOverlay>().enabled = false;
		go.AddComponent<BlurOptimized>().enabled = false;
		go.AddComponent<adapter>();
		return go;
	}

	static GameObject Audio(string scene)
	{
		GameObject go = Obj("audio", 0, 0);
		audioSc sc = go.AddComponent<audioSc>();
		sc.musicObj = Obj("music", 0, 0, go);
		// The music source's clip is named "music_" plus the scene name. The effects source gets
		// no clip of its own.
		sc.musicObj.AddComponent<AudioSource>().clip = new AudioClip("music_" + scene);
		sc.opObj = Obj("effects", 0, 0, go);
		sc.opObj.AddComponent<AudioSource>();
		sc.ac_move = new AudioClip("move");
		sc.ac_down = new AudioClip("down");
		sc.ac_elim = new AudioClip("elim");
		sc.ac_change = new AudioClip("change");
		sc.ac_levelup = new AudioClip("levelup");
		sc.ac_gameover = new AudioClip("gameover");
		sc.ac_fallover = new AudioClip("fallover");
		sc.ac_button1 = new AudioClip("button1");
		sc.ac_button2 = new AudioClip("button2");
		sc.ac_button3 = new AudioClip("button3");
		sc.ac_button4 = new AudioClip("button4");
		sc.ac_button5 = new AudioClip("button5");
		return go;
	}

	static AnimationClip Clip(string name, params (float time, string function)[] events)
	{
		var clip = new AnimationClip { name = name };
		foreach (var e in events) clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.function });
		return clip;
	}

	static void Begin(GameObject audio)
	{
		Obj("background", 0, 0).AddComponent<begin_bg>().rectSprs = S(".tile", ".tile");
		// touchstart carries the sprite; touch, at the same spot, has no sprite and holds the
		// begin_touch and game_trans scripts.
		GameObject touchstart = Obj("touchstart", 0, -4, null, "touchstart");
		GameObject touch = Obj("touch", 0, -4);
		begin_touch bt = touch.AddComponent<begin_touch>();
		touch.AddComponent<game_trans>();
		bt.audioObj = audio;
		bt.touchstartObj = touchstart;
		localize_begin lb = Obj("localize", 0, 0).AddComponent<localize_begin>();
		lb.touchstartObj = touchstart;
		lb.localCN_touchstart = S("cn touchstart");
		Obj("state", 0, 0).AddComponent<beginState>();
		Obj("gamecenter", 0, 0).AddComponent<GameCenter>();
		Obj("ads", 0, 0).AddComponent<AdsManager>();
		Obj("transition", 0, 0).AddComponent<scene_transition>().rectsprs = new[] { S(".tile") };
	}

	static void Select(GameObject audio)
	{
		Obj("selectscene", 0, 0).AddComponent<selectscene>().audioObj = audio;
		// falling is taken out of the scene by Engine.Prefab and only serves as the template in
		// fallingRects. Its gravityScale 0 travels with each copy.
		GameObject fall = Obj("falling", 0, 0, null, ".falling");
		fall.AddComponent<Rigidbody2D>().gravityScale = 0;
		Obj("background", 0, 0).AddComponent<select_bg>().fallingRects = new[] { Engine.Prefab(fall) };
		Obj("destroybg", 0, -11).AddComponent<select_destroybg>();

		GameObject modePage = Obj("modepage", 0, 0);
		GameObject stylePage = Hidden("stylepage", 0, 0);

		GameObject modeObj = Obj("mode", 0, 7, modePage);
		// The five mode buttons are children of mode at x -4, -2, 0, 2 and 4, and modeframe starts
		// over the first.
		for (int i = 0; i < modes.Length; i++) Obj(modes[i], -4 + 2 * i, 7, modeObj, modes[i]);
		select_mode sm = modeObj.AddComponent<select_mode>();
		sm.audioObj = audio;
		// Sorting order 1 draws the frame's [ over the button it marks in Host.Screen.
		sm.modeframeObj = Obj("modeframe", -4, 7, modePage, "[]", 1);
		sm.modetextObj = Obj("modetext", 0, 8.6f, modePage, " ");
		sm.textSprs = S(modes);
		sm.localCN_textSprs = S(modes.Select(m => "cn " + m).ToArray());

		GameObject blocksObj = Obj("blocks", 0, 0, modePage);
		select_blocks sb = blocksObj.AddComponent<select_blocks>();
		sb.audioObj = audio;
		sb.defaultstyleSprs = S("#");
		for (int i = 0; i < pieces.Length; i++)
		{
			// Seven pieces a row, 1.4 apart: i = 8 goes to x -2.8, y 3.1, and the 28 names fill
			// four rows.
			GameObject piece = Obj(pieces[i], -4.2f + 1.4f * (i % 7), 4.5f - 1.4f * (i / 7), blocksObj);
			// The visible # is a child cell at the piece's place; the piece object itself has no
			// sprite.
			Obj("cell", piece.transform.position.x, piece.transform.position.y, piece, "#");
			// GetField finds only a public field. For a name with no such field it returns null,
			// and SetValue then throws.
			typeof(select_blocks).GetField("block_" + pieces[i]).SetValue(sb, piece);
		}

		GameObject ruleObj = Obj("rule", 0, -1.5f, modePage);
		select_rule sr = ruleObj.AddComponent<select_rule>();
		sr.obj_rotateDir = Obj("rotatedir", -3, -1.5f, ruleObj, "clockwise");
		sr.obj_direction = Obj("direction", -1, -1.5f, ruleObj, "down");
		sr.obj_riseline = Obj("riseline", 1, -1.5f, ruleObj, "norise");
		sr.obj_changetype = Obj("changetype", 3, -1.5f, ruleObj, "rotate");
		sr.spr_CW = S("clockwise");
		sr.spr_CCW = S("anticlockwise");
		sr.spr_direction_down = S("down");
		sr.spr_direction_up = S("up");
		sr.spr_riseline_yes = S("rise");
		sr.spr_riseline_no = S("norise");
		sr.spr_rotatetype = S("rotate");
		sr.spr_transformtype = S("transform");

		select_level sl = Obj("level", 0, 0, modePage).AddComponent<select_level>();
		sl.audioObj = audio;
		// Four speed and four feature buttons at x -3, -1, 1 and 3, with levelframe starting on
		// the first speed button.
		sl.speedupLevel = Enumerable.Range(0, 4).Select(i => Obj("speed" + (i + 1), -3 + 2 * i, -3.5f, modePage, "speed")).ToArray();
		sl.featureLevel = Enumerable.Range(0, 4).Select(i => Obj("feature" + (i + 1), -3 + 2 * i, -5, modePage, "feature")).ToArray();
		sl.levelframe = Obj("levelframe", -3, -3.5f, modePage, "[]", 1);
		GameObject speedLabel = Obj("speed label", -4.8f, -3.5f, modePage, "speed up");
		GameObject featureLabel = Obj("feature label", -4.8f, -5, modePage, "feature");

		GameObject next = Obj("next", 2.5f, -7.5f, modePage, "next");
		select_next sn = next.AddComponent<select_next>();
		sn.audioObj = audio;
		sn.styleObj = stylePage;
		sn.modeObj = modePage;
		Obj("home", -2.5f, -7.5f, modePage, "home").AddComponent<select_home>().audioObj = audio;

		select_style ss = Obj("style", 0, 0, stylePage).AddComponent<select_style>();
		ss.audioObj = audio;
		ss.showSprs = S(looks);
		ss.showObj = Obj("show", 0, 0, stylePage, " ");
		ss.styleBtns = Enumerable.Range(0, looks.Length).Select(i => Obj(looks[i], -4 + 2 * i, 4, stylePage, looks[i])).ToArray();
		ss.selframe = Obj("styleframe", 0, 4, stylePage, "[]", 1);
		select_back back = Obj("back", -2.5f, -7.5f, stylePage, "back").AddComponent<select_back>();
		back.audioObj = audio;
		back.styleObj = stylePage;
		back.modeObj = modePage;
		GameObject start = Obj("start", 2.5f, -7.5f, stylePage, "start");
		start.AddComponent<select_start>().audioObj = audio;

		localize_select ls = Obj("localize", 0, 0).AddComponent<localize_select>();
		ls.nextObj = next;
		ls.startObj = start;
		ls.speedupObj = speedLabel;
		ls.featureObj = featureLabel;
		ls.localCN_next = S("cn next");
		ls.localCN_start = S("cn start");
		ls.localCN_speed = S("cn speed up");
		ls.localCN_feature = S("cn feature");
	}

	// A block prefab: sprite, the clear and shadow clips ending in destroyAnim, animControl.
	static GameObject Block(int style)
	{
		// Every block prefab has three clips, each firing destroyAnim at its end: 0.3 s, 0.4 s and
		// 0.2 s.
		GameObject go = Obj("block", 0, 0, null, "#");
		Animator anim = go.AddComponent<Animator>();
		anim.clips.Add(Clip("eliminate", (0.3f, "destroyAnim")));
		anim.clips.Add(Clip("eliminate_gameboy", (0.4f, "destroyAnim")));
		anim.clips.Add(Clip("shadow", (0.2f, "destroyAnim")));
		go.AddComponent<animControl>();
		if (style == 4) go.AddComponent<trapezoid_rect>();
		// Engine.Prefab takes the block out of the scene, so it is neither drawn nor updated and
		// serves only as a copy source.
		return Engine.Prefab(go);
	}

	static previewItem Item(string name, float x, float y, GameObject parent, GameObject[] blocks)
	{
		previewItem item = Obj(name, x, y, parent).AddComponent<previewItem>();
		item.blocks = blocks;
		return item;
	}

	static void Game(string scene, int style, GameObject camera, GameObject audio)
	{
		GameObject boardObj = Obj("cube", 0, 0);
		// Styles 0, 1 and 4 get cube subclasses and any other style the base cube. Each is handled
		// as a cube from here on.
		cube board = style == 0 ? boardObj.AddComponent<cube_gameboy>() : style == 1 ? boardObj.AddComponent<cube_model>() : style == 4 ? boardObj.AddComponent<cube_trapezoid>() : boardObj.AddComponent<cube>();
		board.blockObjs = Enumerable.Range(0, 7).Select(i => Block(style)).ToList();
		board.audioObj = audio;

		// Preview blocks are plain # prefabs without Animator or animControl. The same array is
		// shared by the four preview items and the hold item.
		GameObject[] previewBlocks = Enumerable.Range(0, 7).Select(i => Engine.Prefab(Obj("block", 0, 0, null, "#"))).ToArray();
		GameObject previewObj = Obj("preview", 4.5f, 6);
		if (style == 0) previewObj.AddComponent<preview_gameboy>();
		else previewObj.AddComponent<preview>();
		// Items stack down from y 6.5 in steps of 1.8: 6.5, 4.7, 2.9 and 1.1.
		for (int i = 0; i < 4; i++) Item("item" + i, 4.5f, 6.5f - 1.8f * i, previewObj, previewBlocks);
		GameObject holdObj = Obj("hold", -4.5f, 5.5f);
		holdObj.AddComponent<hold>();
		Item("item", -4.5f, 5.5f, holdObj, previewBlocks);

		GameObject second = Obj("second", 4.6f, -5.6f);
		countdown rise = second.AddComponent<countdown>();
		rise.numberObjs = Digits(second, 2, 4.8f, -5.6f);
		rise.numberBG = blank;
		rise.numberSprs = digits;
		// disappear starts hidden and is handed to the board, so its countdown's OnEnable waits
		// until it is shown. Its infinity child is also set inactive on its own.
		GameObject disappear = Hidden("disappear", -4.5f, 2);
		countdown gone = disappear.AddComponent<countdown>();
		gone.numberObjs = Digits(disappear, 2, -4.3f, 2);
		gone.numberBG = blank;
		gone.numberSprs = digits;
		gone.infinityObj = Obj("infinity", -4.5f, 2, disappear, "infinity");
		gone.infinityObj.SetActive(false);
		board.disappearObj = disappear;

		GameObject scoreObj = Obj("score", 2.5f, 8.2f);
		score sc = scoreObj.AddComponent<score>();
		sc.numberSprs = digits;
		sc.numberBG = blank;
		// Of the six score slots only the ones digit starts on 0; the others show blanks.
		Digits(scoreObj, 6, 2.5f, 8.2f)[0].GetComponent<SpriteRenderer>().sprite = digits[0];
		GameObject levelObj = Obj("level", 4.8f, -1.6f);
		level lv = levelObj.AddComponent<level>();
		lv.numberSprs = digits;
		lv.numberBG = blank;
		Digits(levelObj, 2, 4.8f, -1.6f);
		GameObject nextObj = Obj("next", 4.8f, -3.6f);
		next nx = nextObj.AddComponent<next>();
		nx.numberSprs = digits;
		nx.numberBG = blank;
		Digits(nextObj, 3, 4.8f, -3.6f);
		GameObject highObj = Obj("highscore", -2.5f, 8.2f);
		highScore hs = highObj.AddComponent<highScore>();
		hs.numberSprs = digits;
		hs.numberBG = blank;
		Digits(highObj, 6, -2.5f, 8.2f);

		game_title title = Obj("title", 0, 0).AddComponent<game_title>();
		title.modeObj = Obj("mode", -4.8f, 9, null, " ");
		title.difficultyObj = Obj("difficulty", -4.4f, 9, null, " ");
		title.modeSprs = S(modes);
		title.speedupSpr = S("speed up");
		title.featureSpr = S("feature");
		title.localCN_modeSprs = S(modes.Select(m => "cn " + m).ToArray());
		title.localCN_speedupSpr = S("cn speed up");
		title.localCN_featureSpr = S("cn feature");
		localize_game lg = Obj("localize", 0, 0).AddComponent<localize_game>();
		lg.levelObj = Obj("level label", 4.5f, -1, null, "level");
		lg.nextObj = Obj("next label", 4.5f, -3, null, "next");
		lg.secondObj = Obj("second label", 4.5f, -5, null, "seconds");
		lg.localCN_level = S("cn level");
		lg.localCN_next = S("cn next");
		lg.localCN_second = S("cn seconds");

		// setting is made hidden before the pause button so that the button and tetrisTouch can
		// hold the same panel. Setting then fills it.
		GameObject setting = Hidden("setting", 0, 0);
		GameObject pause = Obj("pause", 4.5f, 8.6f, null, "pause");
		pause.AddComponent<Btn_pause>().setObj = setting;
		Setting(setting, camera, audio);
		board.gameoverObj = Gameover(camera, audio);

		// Sorting order 5 puts the countdown sprite above sprites of lower order in Host.Screen.
		GameObject countObj = Obj("countdown", 0, 0, null, "countdown", 5);
		model_start ms = countObj.AddComponent<model_start>();
		ms.audioObj = audio;
		// Hidden adds no renderer, so the _shadow SpriteRenderer is added afterwards.
		ms.shadowObj = Hidden("shadow", 0, -7.3f);
		ms.shadowObj.AddComponent<SpriteRenderer>().sprite = S("_shadow");
		countObj.AddComponent<removeAnim>();
		// countSound fires at 0.5, 1.5 and 2.5 s, goSound and createShadow both at 3.5 s, and
		// inactive at 3.6 s. As the default clip, it plays each time the object becomes active.
		countObj.AddComponent<Animator>().defaultClip = Clip("start", (0.5f, "countSound"), (1.5f, "countSound"), (2.5f, "countSound"), (3.5f, "goSound"), (3.5f, "createShadow"), (3.6f, "inactive"));
		board.startcount = countObj;
		Obj("ads", 0, 0).AddComponent<AdsManager>();

		GameObject op = Obj("OP", 0, 0);
		tetrisTouch tt = op.AddComponent<tetrisTouch>();
		tt.setObj = setting;
		// Two control sets share the row at y -3: buttons holds left, right, down and change, and
		// screen holds two change areas and a down area. In Host.Screen their sprites draw as <,
		// >, v and ^ at sorting order 2.
		tt.buttonObj = Obj("buttons", 0, -3, op);
		tt.Btn_left = Obj("left", -4, -3, tt.buttonObj, "<left", 2);
		tt.Btn_right = Obj("right", -1.5f, -3, tt.buttonObj, ">right", 2);
		tt.Btn_down = Obj("down", 1.5f, -3, tt.buttonObj, "vdown", 2);
		tt.Btn_change = Obj("change", 4, -3, tt.buttonObj, "^rotate", 2);
		tt.screenObj = Obj("screen", 0, -3, op);
		tt.Scn_change1 = Obj("change1", -4, -3, tt.screenObj, "^rotate", 2);
		tt.Scn_change2 = Obj("change2", 4, -3, tt.screenObj, "^rotate", 2);
		tt.Scn_down = Obj("screendown", 0, -3, tt.screenObj, "vdown", 2);

		// Style extras: the gameboy's 3DCube, the model's fallingRect and frame, and the trapezoid
		// background.
		if (style == 0) Obj("3DCube", -4.5f, -6, null, "3DCube").AddComponent<gameboy_rotatecube>();
		if (style == 1)
		{
			GameObject falling = Obj("fallingRect", 0, 0);
			falling.AddComponent<model_fallingRect>();
			falling.AddComponent<ParticleSystem>();
			Obj("frame", 0, 0).AddComponent<model_frame>().rectSprs = new[] { S(".frame") };
		}
		if (style == 4)
		{
			// Sorting order -1 would draw bgrect under everything. Engine.Prefab removes it from
			// the scene, though, so it only serves trapezoid_bg as rectObj.
			GameObject rect = Obj("bgrect", 0, 0, null, ".bg", -1);
			rect.AddComponent<Animator>();
			Obj("trapezoid bg", 0, 0).AddComponent<trapezoid_bg>().rectObj = Engine.Prefab(rect);
		}
	}

	// The pause panel: music, control scheme, sliders, rotation, back and end.
	static void Setting(GameObject panel, GameObject camera, GameObject audio)
	{
		// Panel items use sorting order 10 and the three frames 11, so the panel draws over the
		// board and each frame's [ over its item.
		gamesetting gs = panel.AddComponent<gamesetting>();
		gs.audioObj = audio;
		gs.mainCamera = camera;
		gs.musictitle = Obj("music title", -4.5f, 6, panel, "music", 10);
		gs.MusicBtn = new[] { Obj("musicoff", -2, 6, panel, "off", 10), Obj("music1", 0, 6, panel, "1", 10), Obj("music2", 2, 6, panel, "2", 10) };
		gs.MusicName = S("off", "track1", "track2");
		gs.musicNameObj = Obj("music name", 0, 5, panel, " ", 10);
		gs.Musicframe = Obj("music frame", 0, 6, panel, "[]", 11);
		gs.Optitle = Obj("op title", -4.5f, 3.5f, panel, "operation", 10);
		gs.Op_touch = Obj("touch", -2, 3.5f, panel, "touch", 10);
		gs.Op_button = Obj("button", 0, 3.5f, panel, "button", 10);
		gs.Op_screen = Obj("split", 2, 3.5f, panel, "screen", 10);
		gs.Op_frame = Obj("op frame", -2, 3.5f, panel, "[]", 11);
		// The three sliders share x 0, y 1.5. Each slider's block and title are its children, so
		// hiding a slider hides them too.
		gs.slider_touch = Obj("slider touch", 0, 1.5f, panel, "-slider", 10);
		gs.slider_touch_block = Obj("sensitivity", 0, 1.5f, gs.slider_touch, "oblock", 11);
		gs.sensititle = Obj("sensitivity title", -4.5f, 1.5f, gs.slider_touch, "sensitivity", 10);
		gs.slider_button = Obj("slider button", 0, 1.5f, panel, "-slider", 10);
		gs.slider_button_block = Obj("buttonpos", 0, 1.5f, gs.slider_button, "oblock", 11);
		gs.postitle_btn = Obj("button position title", -4.5f, 1.5f, gs.slider_button, "position", 10);
		gs.slider_screen = Obj("slider screen", 0, 1.5f, panel, "-slider", 10);
		gs.slider_screen_block = Obj("screenpos", 0, 1.5f, gs.slider_screen, "oblock", 11);
		gs.postitle_scrn = Obj("screen position title", -4.5f, 1.5f, gs.slider_screen, "position", 10);
		gs.dirtitle = Obj("dir title", -4.5f, -1, panel, "direction", 10);
		gs.Dir_CW = Obj("cw", -1, -1, panel, "clockwise", 10);
		gs.Dir_CCW = Obj("ccw", 1, -1, panel, "anticlockwise", 10);
		gs.DirFrame = Obj("dir frame", -1, -1, panel, "[]", 11);
		gs.backObj = Obj("resume", -2, -4, panel, "back", 10);
		gs.endgameObj = Obj("end", 2, -4, panel, "end", 10);
		gs.localCN_music = S("cn music");
		gs.localCN_operation = S("cn operation");
		gs.localCN_direction = S("cn direction");
		gs.localCN_touch = S("cn touch");
		gs.localCN_button = S("cn button");
		gs.localCN_screen = S("cn screen");
		gs.localCN_sensitive = S("cn sensitivity");
		gs.localCN_position = S("cn position");
		gs.localCN_back = S("cn back");
		gs.localCN_end = S("cn end");
	}

	// The game-over panel, inactive until the board fills.
	static GameObject Gameover(GameObject camera, GameObject audio)
	{
		GameObject panel = Hidden("gameover", 0, 0);
		gameover go = panel.AddComponent<gameover>();
		go.audioObj = audio;
		go.mainCamera = camera.GetComponent<Camera>();
		Obj("score title", -4.5f, 5, panel, "score", 10);
		go.scoreNumbers = Digits(panel, 6, 2, 5, 10);
		Obj("best title", -4.5f, 3.5f, panel, "best", 10);
		go.highNumbers = Digits(panel, 6, 2, 3.5f, 10);
		go.newRecord = Obj("new record", 3.5f, 3.5f, panel, "new record", 10);
		// new record is set inactive inside an already hidden panel, so showing the panel alone
		// does not show it.
		go.newRecord.SetActive(false);
		go.modetitle = Obj("mode title", -4.5f, 2, panel, "mode", 10);
		go.modeObj = Obj("mode", 0, 2, panel, " ", 10);
		go.modeSprs = S(modes);
		go.diftitle = Obj("difficulty title", -4.5f, 0.5f, panel, "difficulty", 10);
		go.difObj = Obj("difficulty", 0, 0.5f, panel, " ", 10);
		// Eight difficulty sprites, speed1 to speed4 and then feature1 to feature4; the cn list
		// below follows the same order.
		go.DifficultSprs = S("speed1", "speed2", "speed3", "speed4", "feature1", "feature2", "feature3", "feature4");
		go.linetitle = Obj("lines title", -4.5f, -1, panel, "lines", 10);
		go.lineNumbers = Digits(panel, 3, 2, -1, 10);
		go.leveltitle = Obj("level title", -4.5f, -2.5f, panel, "level", 10);
		go.levelNumbers = Digits(panel, 2, 2, -2.5f, 10);
		go.numberSprs_score = digits;
		go.numberSprs_high = digits;
		go.numberSprs_number1 = digits;
		go.endBtn = Obj("end", 0, -5, panel, "end", 10);
		go.localCN_modeSprs = S(modes.Select(m => "cn " + m).ToArray());
		go.localCN_DifficultSprs = S("cn speed1", "cn speed2", "cn speed3", "cn speed4", "cn feature1", "cn feature2", "cn feature3", "cn feature4");
		go.localCN_modename = S("cn mode");
		go.localCN_difname = S("cn difficulty");
		go.localCN_linename = S("cn lines");
		go.localCN_levelname = S("cn level");
		go.localCN_record = S("cn new record");
		go.localCN_end = S("cn end");
		return panel;
	}
}
