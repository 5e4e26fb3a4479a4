using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Starts the program as a player does, through the host, after a fresh start of the player: the
// scripts' static state is set back as Unity's domain reload would, and the save folder is new
// unless a test hands one on, as to a second launch while the first game is still held.
public sealed class Game : IDisposable
{
	readonly Host host = new Host();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	public readonly string folder;
	readonly bool made;

	public Game(int seed = 1, string folder = null)
	{
		Engine.Reset();
		tetris.curStyle = 0;
		tetris.curMode = tetris.ModeIndex.MI_CLASSIC;
		tetris.curDifficult = 0;
		tetris.data = new tetris.sTetrisData();
		tetris.bDotouch = false;
		Static(typeof(tetris), "bRead", false);
		cube.property = new tetris.sCubeProperty();
		cubeobject.seltypelist.Clear();
		cubeobject.selrandomlist.Clear();
		foreach (string f in new[] { "bannerView_up", "bannerView_down", "interstitial" }) Static(typeof(AdsManager), f, null);
		Static(typeof(GameCenter), "gcp", null);
		foreach (string f in new[] { "btouching", "bmoving", "bdowning" }) Static(typeof(tetrisTouch), f, false);
		beginState.state = beginState.eBEGINSTATE.BS_NORMAL;
		Static(typeof(Social), "user", Activator.CreateInstance(typeof(Social).Assembly.GetType("UnityEngine.SocialPlatforms.LocalUser")));
		made = folder == null;
		this.folder = folder ?? Directory.CreateTempSubdirectory("blocks").FullName;
		Application.persistentDataPath = this.folder;
		UnityEngine.Random.InitState(seed);
		Console.SetOut(output);
		host.Start();
	}

	// A folder that this game made goes with it; one handed on stays for the game that made it.
	public void Dispose()
	{
		Console.SetOut(console);
		if (made) Directory.Delete(folder, true);
	}

	static void Static(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	public string Output { get { return output.ToString(); } }

	// Runs the commands and returns what they printed.
	public string Run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string c in commands) host.Command(c);
		return output.ToString().Substring(from);
	}

	public string Screen { get { return Host.Screen(); } }

	// A touch that ends at a screen pixel this frame.
	public void Tap(Vector2 pixel)
	{
		Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = pixel });
		Frame();
	}

	// One frame with the input a test has set, such as a canceled touch.
	public void Frame() { host.Frames(1); }

	public cube Board { get { return GameObject.Find("cube")?.GetComponent<cube>(); } }

	// The title, a tap on the start text, then the select screen.
	public void ToSelect() { Run("wait 1", "tap touchstart", "wait 1"); }

	// From the title through the select screen's clicks and the chosen look to the first piece.
	public void Play(string look, params string[] clicks)
	{
		ToSelect();
		Run(clicks.Select(c => "click " + c).ToArray());
		Run("click next", "click " + look, "click start", "wait 4.2");
	}

	// The board's rows, top row first: '#' a block, '.' empty.
	public string[] Rows()
	{
		var matrix = (GameObject[,])typeof(cube).GetField("matrix", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Board);
		return Enumerable.Range(0, 26).Reverse().Select(r => new string(Enumerable.Range(0, 10).Select(c => matrix[r, c] == null ? '.' : '#').ToArray())).ToArray();
	}

	// Keys that take the falling piece to the left wall, then col columns right, then drop it.
	public string Drop(int col)
	{
		Run(Enumerable.Repeat("key LeftArrow", 10).Concat(Enumerable.Repeat("key RightArrow", col)).ToArray());
		return Run("key Space");
	}

	// O pieces at columns 8, 6, 4, 2 and 0: two full rows; gap waits for each next piece.
	public string ClearTwo(float gap = 0)
	{
		return string.Concat(new[] { 8, 6, 4, 2, 0 }.Select(c => (c < 8 && gap > 0 ? Run("wait " + gap) : "") + Drop(c)));
	}

	// Drops pieces in the middle until the board overflows, then waits for the game-over panel.
	public string TopOut()
	{
		string said = "";
		for (int i = 0; i < 30 && Board.state_cube != cube.CUBESTATE.CS_OVER; i++) said += Run("key Space", "wait 0.1");
		return said + Run("wait 3");
	}
}
