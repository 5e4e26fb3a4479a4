/*
 * Plays the game end to end through the Game helper, with a fresh Game in each test, and checks
 * three things: the lines the host printed (scene, sound, music, ad and gamecenter), the board
 * rows read by Game.Rows, and static script state such as tetris.data and cube.property. Each Game
 * is disposed by its using declaration, which puts Console output back and deletes a save folder
 * the Game made. The save tests hand the first game's folder to a second Game while the first is
 * still held. The second is disposed first and leaves the folder alone, so the saved profile stays
 * readable until the first is disposed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job, played through the host as a player does.
public class PlayTests
{
	[Fact]
	public void launch_shows_the_title()
	{
		using var game = new Game();
		string shown = game.Run("wait 0.1", "show");
		// Output holds everything printed since the Game was built, including what host.Start
		// printed, while Run returns only its own commands' text; so the launch's scene lines are
		// looked for in Output, in this order with nothing between them.
		Assert.Contains("scene: init\nscene: begin\n", game.Output);
		Assert.Contains("gamecenter: signed in", shown);
		Assert.Contains("ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX 320x50 Top shown", shown);
		// Asks only that the screen text contain a 't' somewhere.
		Assert.Contains("t", game.Screen);
	}

	[Fact]
	public void title_tap_goes_to_select_but_not_in_the_first_second()
	{
		using var game = new Game();
		// This tap comes before a second has passed, so the title stays; the next tap, a second
		// later, is taken.
		Assert.DoesNotContain("scene: select", game.Run("tap touchstart", "wait 1"));
		string after = game.Run("tap touchstart", "wait 1");
		Assert.Contains("sound: button5", after);
		Assert.Contains("scene: select", after);
		Assert.Contains("music: play music_select", after);
	}

	[Fact]
	public void choosing_a_rule_set_sets_its_pieces_and_moves_the_frame()
	{
		using var game = new Game();
		game.ToSelect();
		// The constructor set the Classic rule set, whose seven piece types are 11 to 17.
		Assert.Equal(new[] { 11, 12, 13, 14, 15, 16, 17 }, cube.property.blocktypes);
		Assert.Contains("sound: button1", game.Run("click four"));
		Assert.Equal(tetris.ModeIndex.MI_FOUR, tetris.curMode);
		// Four puts types 1 to 4 ahead of the same seven.
		Assert.Equal(new[] { 1, 2, 3, 4, 11, 12, 13, 14, 15, 16, 17 }, cube.property.blocktypes);
		Assert.Equal(GameObject.Find("four").transform.position.x, GameObject.Find("modeframe").transform.position.x);
		game.Run("click full");
		// Full gives 28 types, and the random list has one entry per type.
		Assert.Equal(28, cube.property.blocktypes.Count);
		Assert.Equal(28, cube.property.blocktyperands.Count);
	}

	[Fact]
	public void custom_pieces_and_rules_change_only_in_custom()
	{
		using var game = new Game();
		game.ToSelect();
		// Outside custom these clicks change neither the piece list nor the direction.
		game.Run("click o", "click rotatedir", "click direction");
		Assert.Equal(7, cube.property.blocktypes.Count);
		Assert.Equal(0, cube.property.direction);
		game.Run("click custom");
		// Choosing custom starts the piece list empty, so the player builds it up.
		Assert.Empty(cube.property.blocktypes);
		// After o, two clicks on dot leave only type 11 in the list.
		Assert.Contains("sound: button2", game.Run("click o", "click dot", "click dot"));
		Assert.Equal(new[] { 11 }, cube.property.blocktypes);
		game.Run("click rotatedir", "click direction", "click riseline", "click changetype");
		// Each rule moves off its start value: rotateDir, direction and changetype become 1,
		// riselinetime becomes 30.
		Assert.Equal((1, 1, 30, 1), (cube.property.rotateDir, cube.property.direction, cube.property.riselinetime, cube.property.changetype));
		string[] signs = { "rotatedir", "direction", "riseline", "changetype" };
		// Each sign's sprite is named for the value its rule now holds.
		Assert.Equal(new[] { "anticlockwise", "up", "rise", "transform" }, signs.Select(s => GameObject.Find(s).GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void difficulty_picks_the_level_table()
	{
		using var game = new Game();
		game.ToSelect();
		game.Run("click speed3");
		Assert.Equal(2, tetris.curDifficult);
		game.Run("click feature2");
		// Speed and feature buttons write the same field: speed3 stores 2, feature2 stores 101.
		Assert.Equal(101, tetris.curDifficult);
		Assert.Equal(GameObject.Find("feature2").transform.position.x, GameObject.Find("levelframe").transform.position.x);
		game.Run("click next", "click start", "wait 4.2");
		// The board loads its level list from featurelevel2 when the game starts.
		Assert.Equal(levelclass.featurelevel2.Length, game.Board.levelist.Count);
		Assert.Equal(10, game.Board.curLayerUnder);
	}

	[Fact]
	public void style_page_opens_goes_back_and_home_returns_to_the_title()
	{
		using var game = new Game();
		game.ToSelect();
		// Next swaps the rule page for the style page: start appears and custom goes.
		Assert.Contains("sound: button4", game.Run("click next"));
		Assert.NotNull(GameObject.Find("start"));
		Assert.Null(GameObject.Find("custom"));
		// The style page sets curStyle to 1, though the constructor set 0.
		Assert.Equal(1, tetris.curStyle);
		game.Run("click pencil");
		Assert.Equal(3, tetris.curStyle);
		Assert.Contains("sound: button3", game.Run("click back"));
		Assert.NotNull(GameObject.Find("custom"));
		Assert.Null(GameObject.Find("start"));
		Assert.Contains("scene: begin", game.Run("click home", "wait 1"));
		game.ToSelect();
		// After going home, start without a new choice still loads a game scene, and the piece
		// list is Classic's again.
		Assert.Contains("scene: game_", game.Run("click next", "click start", "wait 1"));
		Assert.Equal(new[] { 11, 12, 13, 14, 15, 16, 17 }, cube.property.blocktypes);
	}

	[Fact]
	public void chinese_system_shows_the_cn_labels()
	{
		var culture = System.Globalization.CultureInfo.CurrentUICulture;
		// The culture is set before the Game is built, so the scripts see zh-CN from launch on.
		System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
		try
		{
			using var game = new Game();
			game.Run("wait 0.1");
			Assert.Equal("cn touchstart", GameObject.Find("touchstart").GetComponent<SpriteRenderer>().sprite.name);
			game.ToSelect();
			game.Run("click five");
			Assert.Equal("cn five", GameObject.Find("modetext").GetComponent<SpriteRenderer>().sprite.name);
		}
		finally { System.Globalization.CultureInfo.CurrentUICulture = culture; }
	}

	/// <summary>
	/// Each look loads the scene game_ plus its name; light and pencil both use the base cube
	/// board.
	/// </summary>
	[Theory]
	[InlineData("gameboy", typeof(cube_gameboy))]
	[InlineData("model", typeof(cube_model))]
	[InlineData("light", typeof(cube))]
	[InlineData("pencil", typeof(cube))]
	[InlineData("trapezoid", typeof(cube_trapezoid))]
	public void start_loads_the_chosen_look(string look, System.Type board)
	{
		using var game = new Game();
		game.ToSelect();
		Assert.Contains("scene: game_" + look, game.Run("click next", "click " + look, "click start", "wait 1"));
		Assert.Equal(board, game.Board.GetType());
	}
}

public class GameTests
{
	/// <summary>
	/// Counts the '#' cells over all rows.
	/// </summary>
	static int Blocks(string[] rows) { return rows.Sum(r => r.Count(ch => ch == '#')); }

	[Fact]
	public void play_spawns_moves_turns_drops_and_clears_for_a_score()
	{
		using var game = new Game();
		// Custom with only i picked makes every piece an I.
		game.Play("light", "custom", "i");
		// Rows 6 to 9 each hold one block in column 6: a standing I.
		Assert.Equal(new[] { "......#..." }, game.Rows().Skip(6).Take(4).Distinct());
		Assert.Contains("sound: move", game.Run("key LeftArrow"));
		Assert.Equal(new[] { ".....#...." }, game.Rows().Skip(6).Take(4).Distinct());
		Assert.Contains("sound: change", game.Run("key UpArrow"));
		Assert.Equal("....####..", game.Rows()[7]);
		// A second turn stands it up again, and Space drops it to the bottom row, row 25.
		game.Run("key UpArrow", "key Space");
		Assert.Equal("......#...", game.Rows()[25]);
		Assert.Equal(0, game.Board.score);
		foreach (int col in new[] { 0, 1, 2, 3, 4, 5, 7, 8, 9 }) game.Drop(col);
		Assert.Equal(4, game.Board.layerCount);
		// Four rows cleared at once score 580.
		Assert.Equal(580, game.Board.score);
		// After the clear, rows 10 to 25 hold no block.
		Assert.Equal(0, Blocks(game.Rows().Skip(10).ToArray()));
		// The score is drawn on the screen text's fifth line.
		Assert.Contains("580", game.Screen.Split('\n')[4]);
	}

	[Fact]
	public void hold_stores_the_piece_and_a_second_hold_swaps_it_back()
	{
		// Seed 3 fixes the order of pieces the test relies on.
		using var game = new Game(3);
		game.Play("light");
		string[] Piece() { return game.Rows().Where(r => r.Contains('#')).ToArray(); }
		// The blocks of a box's piece, as offsets from the box.
		string Drawn(string box) { var b = GameObject.Find(box).transform; return string.Join(" ", b.GetComponentsInChildren<SpriteRenderer>().Select(r => { Vector3 d = r.transform.position - b.position; return $"{d.x:0.00},{d.y:0.00}"; })); }
		// Before the drop, item0 shows the piece that falls next; after the first hold, the hold
		// box must draw that same shape.
		string queued = Drawn("item0");
		game.Run("key Space");
		string[] first = Piece();
		game.Run("key LeftControl");
		// Piece() also counts landed blocks, so this changes only if the falling piece was
		// swapped.
		Assert.NotEqual(first, Piece());
		Assert.Equal(queued, Drawn("hold"));
		game.Run("key LeftControl");
		// The second hold brings the held piece back, leaving the rows as before the first hold.
		Assert.Equal(first, Piece());
		Assert.DoesNotContain("exception", game.Output);
	}

	[Theory]
	[InlineData(0, new[] { "swipe 0 0 -1 0" }, new[] { "tap 0 0" }, new[] { "swipe 0 0 0 -5" })]
	[InlineData(1, new[] { "tap left" }, new[] { "tap change" }, new[] { "press down", "wait 0.5", "release" })]
	[InlineData(2, new[] { "tap -2 3" }, new[] { "tap change1" }, new[] { "press screendown", "wait 0.5", "release" })]
	public void each_control_scheme_moves_turns_and_speeds_up(int scheme, string[] left, string[] turn, string[] down)
	{
		using var game = new Game();
		game.Play("light", "custom", "i");
		// Pausing opens the panel, the scheme button picks curOp 0, 1 or 2, and wait 3.6 covers
		// the countdown after resume.
		game.Run("tap pause", "wait 0.1", "tap " + new[] { "touch", "button", "split" }[scheme], "tap resume", "wait 3.6");
		Assert.Equal(scheme, tetris.data.curOp);
		// Each row's first '#' column, or -1 for an empty row; the largest is the standing I's
		// column.
		int before = game.Rows().Select(r => r.IndexOf('#')).Max();
		game.Run(left);
		Assert.True(game.Rows().Select(r => r.IndexOf('#')).Max() < before);
		game.Run(turn);
		Assert.Contains("####", string.Concat(game.Rows()));
		int height = System.Array.FindIndex(game.Rows(), r => r.Contains('#'));
		Assert.Contains("sound: move", game.Run(down));
		// A swipe down moves the top block at least one row; holding down for half a second moves
		// it at least three.
		Assert.True(System.Array.FindIndex(game.Rows(), r => r.Contains('#')) >= height + (scheme == 0 ? 1 : 3));
	}
}

public class FeatureTests
{
	// The board's blocks drawn below a height.
	static int Shown(float below)
	{
		Transform board = GameObject.Find("cube").transform;
		// Counts only blocks parented to the board, below the height and not fully transparent.
		return Object.FindObjectsOfType<SpriteRenderer>().Count(s => s.transform.parent == board && s.transform.position.y < below && s.material.color.a > 0);
	}

	// A level's feature, reached by clearing two rows when the lines counted stand just below it.
	[Theory]
	[InlineData("feature1", 4, "rise")]
	[InlineData("feature4", 50, "invisible")]
	[InlineData("feature4", 725, "disappear")]
	[InlineData("feature2", 93, "flip")]
	public void level_features_start_at_their_level(string difficulty, int lines, string feature)
	{
		using var game = new Game();
		game.Play("light", "custom", "o", difficulty);
		// Sets lines just short of the level, so the two rows ClearTwo clears reach it.
		game.Board.layerCount = lines;
		// The extra O at column 8 leaves two blocks at the right of the bottom row after the
		// clear; feature4 leaves the board empty.
		if (difficulty != "feature4") game.Drop(8);
		game.ClearTwo();
		Assert.Contains("sound: levelup", game.Run("wait 2.1"));
		switch (feature)
		{
			case "rise":
				Assert.Equal(1, game.Board.curLevel);
				Assert.Equal("........##", game.Rows()[25]);
				// After 46 seconds a row has risen from the bottom, with blocks and gaps, pushing
				// the leftover O up to row 24.
				game.Run("wait 46");
				Assert.Matches("^(?=.*#)(?=.*\\.).{10}$", game.Rows()[25]);
				Assert.Equal("........##", game.Rows()[24]);
				break;
			case "invisible":
				Assert.True(cube.property.bInvisible);
				game.Run("wait 3");
				// Blocks keep landing, yet at most four are drawn below height 9.
				Assert.True(string.Concat(game.Rows()).Count(c => c == '#') > 4);
				Assert.True(Shown(9) <= 4);
				break;
			case "disappear":
				Assert.Equal(30, cube.property.disappearTime);
				game.Run("wait 2");
				// Bottom-row blocks are still on the board but none is drawn below -6.
				Assert.Contains('#', game.Rows()[25]);
				Assert.Equal(0, Shown(-6));
				string Count() { return string.Concat(GameObject.Find("disappear").GetComponentsInChildren<SpriteRenderer>().Reverse().Select(r => r.sprite.name)); }
				int left = game.Board.curDisappearTime;
				// The counter's digit sprites, read in reverse child order, spell
				// curDisappearTime; three seconds later they spell three less.
				Assert.Equal(left.ToString(), Count());
				game.Run("wait 3");
				Assert.Equal((left - 3).ToString(), Count());
				break;
			case "flip":
				Assert.Equal(1, cube.property.direction);
				// Rows lists the top row first, so a flipped board puts the leftover O in row 0
				// and draws blocks above height 6.
				Assert.Equal("........##", game.Rows()[0]);
				Assert.True(Object.FindObjectsOfType<SpriteRenderer>().Where(s => s.sprite.name == "#").Max(s => s.transform.position.y) > 6);
				break;
		}
	}

	[Theory]
	[InlineData("gameboy", true)]
	[InlineData("model", true)]
	[InlineData("light", false)]
	[InlineData("pencil", false)]
	[InlineData("trapezoid", true)]
	public void each_look_clears_its_rows(string look, bool animated)
	{
		using var game = new Game();
		game.Play(look, "custom", "o");
		string said = game.ClearTwo();
		// Only animated looks sound elim during the clear.
		Assert.Equal(animated, said.Contains("sound: elim"));
		// While animating, at least 16 of the 20 cleared blocks are still drawn low.
		Assert.Equal(animated, Shown(-5.5f) >= 16);
		if (look == "trapezoid") Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), s => s.transform.position.x < -3.2f);
		game.Run("wait 0.6");
		// 0.6 seconds later none are drawn, and two lines are counted.
		Assert.Equal(0, Shown(-5.5f));
		Assert.Equal(2, game.Board.layerCount);
		Assert.DoesNotContain("exception", game.Output);
	}
}

public class PanelTests
{
	[Fact]
	public void pause_stops_the_game_and_settings_apply()
	{
		using var game = new Game();
		game.Play("light", "custom", "i");
		string[] paused = game.Rows();
		Assert.Contains("sound: button1", game.Run("tap pause", "wait 2"));
		// Two seconds paused leave the rows unchanged, and the camera blur is on.
		Assert.Equal(paused, game.Rows());
		Assert.True(GameObject.Find("Main Camera").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled);
		Assert.Contains("music: stop music_game_light", game.Run("tap musicoff"));
		Assert.False(tetris.data.musicOn);
		Assert.Contains("music: play music_game_light", game.Run("tap music1"));
		game.Run("tap button");
		Assert.Equal(1, tetris.data.curOp);
		Assert.True(GameObject.Find("left").activeInHierarchy);
		game.Run("swipe buttonpos 1.6 0");
		// A 1.6 swipe leaves curBtnPos at 2, and the left button moves to that height.
		Assert.Equal(2f, tetris.data.curBtnPos, 3);
		Assert.Equal(2f, GameObject.Find("left").transform.position.y, 3);
		game.Run("tap ccw");
		Assert.Equal(1, cube.property.rotateDir);
		Assert.Equal(GameObject.Find("ccw").transform.position.x, GameObject.Find("dir frame").transform.position.x);
		string resumed = game.Run("tap resume", "wait 3");
		Assert.Contains("sound: button2", resumed);
		// Resume sounds button2, then button4 three times over the three-second countdown while
		// the rows stay frozen.
		Assert.Equal(3, resumed.Split("sound: button4").Length - 1);
		Assert.Equal(paused, game.Rows());
		game.Run("wait 1.5");
		// After another 1.5 seconds the piece has fallen.
		Assert.NotEqual(paused, game.Rows());
		Assert.Contains("scene: begin", game.Run("tap pause", "wait 0.1", "tap end", "wait 1"));
	}

	[Fact]
	public void game_over_saves_the_best_and_shows_the_panel()
	{
		using var game = new Game();
		game.Play("light", "custom", "o");
		game.ClearTwo();
		string over = game.TopOut();
		Assert.Equal(cube.CUBESTATE.CS_OVER, game.Board.state_cube);
		Assert.Contains("sound: gameover", over);
		// The best score is kept in memory and written to the profile file in this game's folder.
		Assert.Equal(174, tetris.data.highScore_custom);
		Assert.Contains("\"highScore_custom\":174", System.IO.File.ReadAllText(System.IO.Path.Combine(game.folder, "profile")));
		Assert.NotNull(GameObject.Find("gameover"));
		Assert.NotNull(GameObject.Find("new record"));
		// The panel's digit sprites at height 5, read in reverse child order, spell the score with
		// leading zeros.
		Assert.Equal("000174", string.Concat(GameObject.Find("gameover").GetComponentsInChildren<SpriteRenderer>().Where(s => s.transform.position.y == 5 && s.gameObject.name.StartsWith("digit")).Reverse().Select(s => s.sprite.name)));
		Assert.Contains("scene: begin", game.Run("tap end", "wait 1"));
	}
}

public class ServiceTests
{
	[Fact]
	public void save_file_keeps_settings_and_best_across_launches()
	{
		using var first = new Game();
		first.Play("light", "custom", "o");
		first.Run("tap pause", "wait 0.1", "tap split", "swipe screenpos 2 0", "tap musicoff", "tap resume", "wait 3.6");
		first.ClearTwo();
		first.TopOut();
		// The first game is still held, so its folder lives on; the second launch reads its
		// profile.
		using var game = new Game(2, first.folder);
		// The control scheme, the rounded screen position, music off and the best all come back
		// from the file.
		Assert.Equal((2, 1.8, false, 174), (tetris.data.curOp, System.Math.Round(tetris.data.curScnPos, 3), tetris.data.musicOn, tetris.data.highScore_custom));
		game.Play("light", "custom");
		Assert.Equal(1.8f, GameObject.Find("screendown").transform.position.y, 3);
		Assert.Equal("174", string.Concat(GameObject.Find("highscore").GetComponentsInChildren<SpriteRenderer>().Reverse().Select(s => s.sprite.name)).Trim());
		// With music saved off, the second launch never plays music.
		Assert.DoesNotContain("music: play", game.Output);
	}

	[Fact]
	public void sound_follows_the_game()
	{
		using var game = new Game();
		game.Play("gameboy", "custom", "o");
		string started = game.Output.Substring(game.Output.IndexOf("scene: game_gameboy"));
		// The three button4 sounds and then button5 come before the game music starts.
		Assert.Matches("sound: button4\n(.*\n)*sound: button4\n(.*\n)*sound: button4\n(.*\n)*sound: button5\n(.*\n)*music: play music_game_gameboy", started);
		Assert.Contains("sound: move", game.Run("key LeftArrow"));
		Assert.Contains("sound: change", game.Run("key UpArrow"));
		string cleared = game.ClearTwo();
		Assert.Contains("sound: down\n", cleared);
		Assert.Contains("sound: elim\n", cleared);
		string over = game.TopOut();
		// The game-over sound comes before the music stops, and the music source ends at volume
		// zero or below.
		Assert.True(over.IndexOf("sound: gameover") < over.IndexOf("music: stop music_game_gameboy"));
		Assert.True(GameObject.Find("music").GetComponent<AudioSource>().volume <= 0);
	}

	[Fact]
	public void ads_show_a_banner_and_one_interstitial_at_game_over()
	{
		using var game = new Game();
		game.ToSelect();
		// The banner is hidden before the select scene appears.
		Assert.Contains("ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX hidden\nscene: select", game.Output);
		Assert.Contains("ad: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown", game.Run("click next", "click start", "wait 1"));
		string over = game.Run("wait 3.5") + game.TopOut();
		// Exactly one interstitial line appears over the countdown and the top-out.
		Assert.Single(over.Split('\n'), l => l == "ad: interstitial ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY shown");
	}

	[Fact]
	public void game_center_gets_a_new_best_only()
	{
		using var first = new Game();
		Assert.Contains("gamecenter: signed in", first.Run("wait 0.1"));
		first.Play("light", "custom", "o");
		first.ClearTwo();
		Assert.Contains("gamecenter: score 174 to grp.cg_tetris_custom", first.TopOut());
		using var game = new Game(1, first.folder);
		game.Play("light", "custom", "o");
		// With no rows cleared, the second game's score stays under the saved 174, so no score is
		// sent and no record panel appears.
		Assert.DoesNotContain("gamecenter: score", game.TopOut());
		Assert.Null(GameObject.Find("new record"));
	}
}
