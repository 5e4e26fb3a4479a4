using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, related cases grouped.
public class RuleTests
{
	static string Digits(string name)
	{
		return string.Concat(GameObject.Find(name).GetComponentsInChildren<SpriteRenderer>().Reverse().Select(s => s.sprite.name)).Trim();
	}

	// Two rows of O pieces (one kind: 0.5 + 0.5 / 7) under each speed, lock delay, rising,
	// invisible and disappearing factor; the first clear may stand just below a level.
	[Theory]
	[InlineData("speed1", 0, 174, 0)]
	[InlineData("speed2", 0, 175, 0)]
	[InlineData("speed4", 0, 197, 0)]
	[InlineData("feature3", 0, 192, 0)]
	[InlineData("feature4", 50, 213, 268)]
	[InlineData("feature4", 725, 213, 389)]
	public void score_factors(string difficulty, int lines, int first, int second)
	{
		using var game = new Game();
		game.Play("light", "custom", "o", difficulty);
		game.Board.layerCount = lines;
		game.ClearTwo();
		Assert.Equal(first, game.Board.score);
		if (second == 0) return;
		game.Run("wait 3");
		game.ClearTwo(0.6f);
		Assert.Equal(second, game.Board.score - first);
	}

	// One to four rows at once, falling down and falling up (reverse: x 1.6).
	[Theory]
	[InlineData("two", 1, 58, 92)]
	[InlineData("o", 2, 174, 278)]
	[InlineData("l3", 3, 406, 649)]
	[InlineData("i", 4, 580, 928)]
	public void clears_of_one_to_four_rows_both_ways(string piece, int rows, int down, int up)
	{
		foreach (bool reverse in new[] { false, true })
		{
			using var game = new Game();
			game.Play("light", reverse ? new[] { "custom", piece, "direction" } : new[] { "custom", piece });
			int wide = piece == "two" || piece == "o" ? 2 : 1;
			foreach (int col in Enumerable.Range(0, 10 / wide).Reverse()) game.Drop(col * wide);
			Assert.Equal(rows, game.Board.layerCount);
			Assert.Equal(reverse ? up : down, game.Board.score);
			Assert.All(game.Rows(), r => Assert.Equal("..........", r));
		}
	}

	[Fact]
	public void levels_step_by_their_line_counts_up_to_the_last()
	{
		using var game = new Game();
		game.Play("light", "custom", "o");
		game.ClearTwo();
		Assert.Equal(("00", "3"), (Digits("level"), Digits("next")));
		game.Run("wait 0.6");
		game.ClearTwo();
		Assert.Equal(("00", "1"), (Digits("level"), Digits("next")));
		game.Run("wait 0.6");
		Assert.Contains("sound: levelup", game.ClearTwo() + game.Run("wait 0.6"));
		Assert.Equal(("01", "6"), (Digits("level"), Digits("next")));
		Assert.Equal(0.9f, game.Board.time_fallspace_bak);
		game.Run("wait 1.2");
		game.Board.layerCount = levelclass.speedlevel1.Take(27).Sum(l => l.layerCount) - 2;
		game.ClearTwo();
		Assert.Equal(27, game.Board.curLevel);
		Assert.Equal(999999, game.Board.curLayerUnder);
		game.Run("wait 1.2");
		game.ClearTwo();
		Assert.Equal(27, game.Board.curLevel);
	}

	[Fact]
	public void turns_kick_off_the_walls_and_fail_where_nothing_fits()
	{
		using var game = new Game();
		game.Play("light", "custom", "i");
		game.Run(Enumerable.Repeat("key LeftArrow", 10).Append("key UpArrow").ToArray());
		Assert.Equal("####......", game.Rows()[7]);
		game.Run(Enumerable.Repeat("key RightArrow", 10).Append("key UpArrow").ToArray());
		game.Run(Enumerable.Repeat("key RightArrow", 10).Append("key UpArrow").ToArray());
		Assert.Contains("......####", game.Rows());
		game.Run("key Space");
		foreach (int col in new[] { 1, 1, 2, 2, 3, 3, 4, 4 }) game.Drop(col);
		game.Run(Enumerable.Repeat("key LeftArrow", 10).Concat(Enumerable.Repeat("key DownArrow", 16)).ToArray());
		string[] wedged = game.Rows();
		Assert.Equal("#####.####", wedged[25]);
		Assert.Contains("sound: change", game.Run("key UpArrow"));
		Assert.Equal(wedged, game.Rows());
		// With changetype, a new piece that does not fit on the floor leaves the old one there.
		using var changed = new Game();
		changed.Play("light", "custom", "i", "changetype");
		changed.Run(Enumerable.Repeat("key DownArrow", 19).Prepend("key UpArrow").ToArray());
		string[] lying = changed.Rows();
		Assert.Contains("####", lying[25]);
		Assert.Contains("sound: change", changed.Run("key UpArrow"));
		Assert.Equal(lying, changed.Rows());
		changed.Run("key LeftArrow");
		Assert.DoesNotContain("exception", changed.Output);
	}

	// Hold takes only a falling piece; a held piece that does not fit where the current one stands,
	// even once pushed off the wall, stays held; a swapped-in piece falls by its own kind's rule.
	[Fact]
	public void hold_takes_a_falling_piece_that_fits_and_keeps_its_own_fall()
	{
		using (var game = new Game())
		{
			game.Play("light", "custom", "i");
			foreach (int col in Enumerable.Range(0, 10)) game.Drop(col);
			game.Run("key LeftControl", "wait 1");
			Assert.Equal(4, string.Concat(game.Rows()).Count(c => c == '#'));
		}
		using (var game = new Game())
		{
			game.Play("light", "custom", "i");
			game.Run("key UpArrow", "key LeftControl");
			game.Drop(3);
			game.Run(Enumerable.Repeat("key LeftArrow", 10).Concat(Enumerable.Repeat("key DownArrow", 16)).Append("key LeftControl").ToArray());
			Assert.All(game.Rows().Skip(22), r => Assert.Equal("#..#......", r));
			Assert.DoesNotContain(0, game.Board.holdObj.matrix[2]);
			game.Run("key RightArrow");
			Assert.All(game.Rows().Skip(22), r => Assert.Equal(".#.#......", r));
			Assert.DoesNotContain("exception", game.Output);
		}
		// Seed 19 deals I, I, I, then a dot that falls through blocks; the I swapped in for it does not.
		using (var game = new Game(19))
		{
			game.Play("light", "custom", "dot", "i");
			game.Drop(3);
			game.Run("key UpArrow");
			game.Drop(3);
			game.Run("key LeftControl", "key LeftControl");
			game.Drop(5);
			Assert.Equal(new[] { ".....#....", ".....#....", ".....#....", ".....#....", "...####...", "...#......" }, game.Rows().Skip(17).Take(6));
		}
	}

	[Fact]
	public void sideways_moves_jump_over_blocks_but_not_walls()
	{
		using var game = new Game();
		game.Play("light", "custom", "l3");
		game.Drop(4);
		game.Drop(4);
		game.Run(Enumerable.Repeat("key LeftArrow", 10).Concat(Enumerable.Repeat("key RightArrow", 3)).Concat(Enumerable.Repeat("key DownArrow", 14)).ToArray());
		Assert.Equal("...##.....", game.Rows()[20]);
		game.Run("key RightArrow");
		Assert.Equal("....##....", game.Rows()[20]);
		game.Run(Enumerable.Repeat("key RightArrow", 6).ToArray());
		Assert.Equal(3, game.Rows().Count(r => r == "....#....#"));
	}

	// A held button or screen half stops repeating, and the speed-up ends, when the system cancels
	// its touch as when it lifts.
	[Theory]
	[InlineData("touch")]
	[InlineData("button")]
	[InlineData("split")]
	public void held_moves_and_the_speed_up_end_when_a_touch_is_canceled(string control)
	{
		using var game = new Game();
		game.Play("light", "custom", "i");
		game.Run("tap pause", "wait 0.1", "tap " + control, "tap resume", "wait 3.6");
		void Touch(TouchPhase phase, Vector3 at, float dy = 0)
		{
			Input.touches.Add(new Touch { phase = phase, position = Camera.main.WorldToScreenPoint(at), deltaPosition = new Vector2(0, dy) });
			game.Frame();
		}
		int Column() { return game.Rows().Select(r => r.IndexOf('#')).Max(); }
		int Top() { return Array.FindIndex(game.Rows(), r => r.Contains('#')); }
		if (control == "button" || control == "split")
		{
			Vector3 side = control == "button" ? GameObject.Find("left").transform.position : new Vector3(-2, 3);
			Touch(TouchPhase.Began, side);
			game.Run("wait 0.35");
			Touch(TouchPhase.Canceled, side);
			int column = Column();
			game.Run("wait 0.5");
			Assert.Equal(column, Column());
		}
		Vector3 down = control == "touch" ? new Vector3(0, 0) : GameObject.Find(control == "button" ? "down" : "screendown").transform.position;
		Touch(TouchPhase.Began, down);
		if (control == "touch") Touch(TouchPhase.Moved, down, -100);
		Touch(TouchPhase.Canceled, down);
		int top = Top();
		game.Run("wait 0.5");
		Assert.InRange(Top() - top, 0, 1);
	}

	// A row rising from the top, on a board flipped to fall up, keeps an empty cell as one rising
	// from the bottom does, so it never joins a clear of four rows as a fifth. Seed 19 draws a
	// full row where no column is kept empty.
	[Fact]
	public void a_row_rising_on_a_flipped_board_keeps_a_gap()
	{
		using var game = new Game(19);
		game.Play("light", "custom", "o", "feature3");
		game.Board.layerCount = 39;
		game.ClearTwo();
		game.Run("wait 2.1");
		Assert.Equal((1, 35), (cube.property.direction, cube.property.riselinetime));
		for (int i = 0; i < 20 && game.Board.curRisetime > 4; i++) game.ClearTwo(0.6f);
		for (int i = 0; i < 200 && game.Board.curRisetime != 0; i++) game.Run("wait 0.05");
		Assert.Matches("^(?=.*#)(?=.*\\.).{10}$", game.Rows()[0]);
	}

	[Fact]
	public void lock_delay_restarts_on_moves_until_its_budget_is_spent()
	{
		using var game = new Game();
		game.Play("light", "custom", "o", "speed3");
		game.Run("wait 1.3");
		Assert.DoesNotContain("sound: down", game.Run("wait 0.7", "key LeftArrow", "wait 0.7"));
		Assert.Contains("sound: down", game.Run("wait 0.4"));
		game.Run("wait 2");
		string[] moves = Enumerable.Range(0, 20).Select(i => i % 2 == 0 ? "key LeftArrow" : "key RightArrow").ToArray();
		Assert.DoesNotContain("sound: down", game.Run(moves));
		Assert.Contains("sound: down", game.Run("key LeftArrow", "wait 0.1"));
	}

	[Fact]
	public void game_ends_when_a_piece_locks_in_the_hidden_rows_or_the_score_reaches_999999()
	{
		using (var game = new Game())
		{
			game.Play("light", "custom", "o");
			for (int i = 0; i < 11; i++) game.Run("key Space");
			Assert.Equal(cube.CUBESTATE.CS_FALL, game.Board.state_cube);
			Assert.Equal(".....##...", game.Rows()[5]);
			game.Run("key Space");
			Assert.Equal(cube.CUBESTATE.CS_OVER, game.Board.state_cube);
		}
		using (var game = new Game())
		{
			game.Play("light", "custom", "o");
			game.Board.score = 999900;
			game.ClearTwo();
			game.Run("wait 0.6");
			Assert.Equal(999999, game.Board.score);
			Assert.Equal(cube.CUBESTATE.CS_OVER, game.Board.state_cube);
		}
	}

	// The pick that each new piece goes through: weights at the same index as the types.
	[Fact]
	public void pieces_are_picked_by_weight()
	{
		UnityEngine.Random.InitState(5);
		int[] Pick(int[] types, int[] weights)
		{
			cubeobject.seltypelist.Clear();
			cubeobject.seltypelist.AddRange(types);
			cubeobject.selrandomlist.Clear();
			cubeobject.selrandomlist.AddRange(weights);
			return Enumerable.Range(0, 4000).Select(i => { var c = new cubeobject(); c.getRandomObj(3); return c.num_row; }).ToArray();
		}
		int[] rows = Pick(new[] { 1, 11, 12 }, new[] { 1, 3, 0 });
		Assert.DoesNotContain(4, rows);
		Assert.InRange(rows.Count(r => r == 2), 2850, 3150);
		rows = Pick(new[] { 1, 11 }, new int[0]);
		Assert.InRange(rows.Count(r => r == 1), 1850, 2150);
		Assert.All(Pick(new[] { 1, 11 }, new[] { 0, 0 }), r => Assert.Equal(1, r));
		Assert.All(Pick(new[] { 1, 11 }, new[] { 1 }), r => Assert.Equal(0, r));
		var piece = new cubeobject();
		Pick(new[] { 11 }, new int[0]);
		piece.getRandomObj(3);
		Assert.InRange(piece.matrix[0][0], 1, 3);
	}

	[Fact]
	public void save_file_checksum_rejects_a_changed_file_and_an_empty_one_gives_defaults()
	{
		using var first = new Game();
		first.Play("light");
		first.Run("tap pause", "wait 0.1", "tap split", "swipe sensitivity 1 1.5", "tap musicoff");
		string folder = first.folder;
		string profile = Path.Combine(folder, "profile");
		using (new Game(1, folder))
		{
			Assert.Equal((2, false), (tetris.data.curOp, tetris.data.musicOn));
		}
		File.WriteAllText(profile, File.ReadAllText(profile).Replace("\"curOp\":2", "\"curOp\":1"));
		using (new Game(1, folder))
		{
			Assert.Equal((0, 30, false), (tetris.data.curOp, tetris.data.moveSensitiveX, tetris.data.musicOn));
		}
		File.WriteAllText(profile, "");
		using (var game = new Game(1, folder))
		{
			Assert.Equal((0, 30, 50, -3f, true), (tetris.data.curOp, tetris.data.moveSensitiveX, tetris.data.moveSensitiveY, tetris.data.curBtnPos, tetris.data.musicOn));
			Assert.DoesNotContain("exception", game.Output);
		}
	}

	// Half-extents around the object; a touch on the edge does not count.
	[Fact]
	public void touch_rectangles_leave_out_their_edges()
	{
		using var game = new Game();
		game.Play("light");
		game.Run("tap pause", "wait 0.1", "tap button");
		// A screen pixel that the camera turns into exactly x (or y) of the world point.
		Vector3 Pixel(float x, float y, bool exactX)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y));
			if (exactX) p.x = Exact(p.x, v => Camera.main.ScreenToWorldPoint(new Vector3(v, 0)).x, x);
			else p.y = Exact(p.y, v => Camera.main.ScreenToWorldPoint(new Vector3(0, v)).y, y);
			return p;
		}
		// "touch" stands at (-2, 3.5) with half-extents 0.5: its left edge is x -2.5, its bottom y 3.
		game.Tap(Pixel(-2.5f, 3.5f, true));
		game.Tap(Pixel(-2f, 3f, false));
		Assert.Equal(1, tetris.data.curOp);
		game.Run("tap -2.49 3.5");
		Assert.Equal(0, tetris.data.curOp);
		game.Run("tap button");
		game.Run("tap -2 3.01");
		Assert.Equal(0, tetris.data.curOp);
	}

	// Steps one float at a time either way from a guess until f gives exactly the target.
	static float Exact(float guess, Func<float, float> f, float target)
	{
		for (float up = guess, down = guess; up - guess < 1; up = MathF.BitIncrement(up), down = MathF.BitDecrement(down))
		{
			if (f(up) == target) return up;
			if (f(down) == target) return down;
		}
		throw new InvalidOperationException("no pixel gives " + target);
	}
}
