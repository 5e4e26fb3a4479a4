/*
 * Drives the engine from typed lines. Start makes an Android player, ends the run when
 * Application.quitting fires and lets Scenes.Build make each loaded scene. Command splits a line,
 * and Run queues the touches, clicks or keys it names and then runs Frames, because the engine
 * clears input after each frame. Point turns a world point or an active object's name into screen
 * pixels, and Screen reads the visible sprites back as text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does Unity's part: builds the scenes, runs frames of 1/60 s and turns typed commands into
// touches, clicks and keys; `show` prints the screen as text.
public class Host
{
	/// <summary>
	/// One frame in seconds; wait divides by it, so 0.5 s runs 30 frames.
	/// </summary>
	const float frame = 1 / 60f;
	const float cell = 0.35f;
	/// <summary>
	/// The screen point of a press not yet released. While it is set, Frames feeds a Stationary
	/// touch into every frame that has no other touch.
	/// </summary>
	Vector2? held;
	public bool quit;

	// A phone: builds scene "init", which loads the title.
	public void Start()
	{
		Application.platform = RuntimePlatform.Android;
		Application.quitting += () => { Console.WriteLine("quit"); quit = true; };
		SceneManager.builder = Scenes.Build;
		SceneManager.LoadScene("init");
		Frames(2);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !quit; i++)
		{
			if (held != null && Input.touchCount == 0) AddTouch(TouchPhase.Stationary, held.Value, new Vector2(0, 0));
			Engine.Frame(frame);
		}
	}

	static void AddTouch(TouchPhase phase, Vector2 at, Vector2 delta)
	{
		Input.touches.Add(new Touch { phase = phase, position = at, deltaPosition = delta });
	}

	// T: the name of an active object (its position) or a world point "x y"; as screen pixels.
	static bool Point(string[] w, int from, out Vector2 at, out int used)
	{
		at = new Vector2(0, 0);
		used = 1;
		// used tells the caller how many words the point took: 2 for a number pair, else 1. A
		// missing word or an unknown name returns false.
		if (from >= w.Length) return false;
		Vector3 world;
		if (from + 1 < w.Length && float.TryParse(w[from], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(w[from + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			world = new Vector3(x, y);
			used = 2;
		}
		else
		{
			GameObject go = GameObject.Find(w[from]);
			if (go == null) return false;
			world = go.transform.position;
		}
		at = Camera.main.WorldToScreenPoint(world);
		return true;
	}

	public void Command(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		if (!Run(w)) Console.WriteLine("error: cannot read: " + line.Trim());
	}

	bool Run(string[] w)
	{
		Vector2 a, b;
		int used;
		KeyCode key;
		switch (w[0])
		{
			case "wait":
				if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) || s < 0) return false;
				Frames((int)Math.Round(s / frame));
				return true;
			case "tap":
				// The point must use up every remaining word, so extra words fail the command
				// before any input is queued.
				if (!Point(w, 1, out a, out used) || 1 + used != w.Length) return false;
				AddTouch(TouchPhase.Began, a, new Vector2(0, 0));
				Frames(1);
				AddTouch(TouchPhase.Ended, a, new Vector2(0, 0));
				Frames(1);
				return true;
			case "press":
				if (!Point(w, 1, out a, out used) || 1 + used != w.Length) return false;
				AddTouch(TouchPhase.Began, a, new Vector2(0, 0));
				Frames(1);
				// held is set after the Began frame, so that frame carries only Began.
				held = a;
				return true;
			case "release":
				if (held == null || w.Length != 1) return false;
				AddTouch(TouchPhase.Ended, held.Value, new Vector2(0, 0));
				held = null;
				Frames(1);
				return true;
			case "swipe":
				if (!Point(w, 1, out a, out used)) return false;
				int first = used;
				if (!Point(w, 1 + first, out b, out used) || 1 + first + used != w.Length) return false;
				AddTouch(TouchPhase.Began, a, new Vector2(0, 0));
				Frames(1);
				// The move takes ten equal steps, each reporting one step as deltaPosition. From
				// (100,0) to (200,0) the touch passes 110, 120 … 200, so a swipe runs twelve
				// frames.
				Vector2 step = (b - a) * 0.1f;
				for (int i = 1; i <= 10; i++)
				{
					AddTouch(TouchPhase.Moved, a + step * i, step);
					Frames(1);
				}
				AddTouch(TouchPhase.Ended, b, new Vector2(0, 0));
				Frames(1);
				return true;
			case "click":
				if (!Point(w, 1, out a, out used) || 1 + used != w.Length) return false;
				Input.mousePosition = a;
				Input.mouseDown = true;
				Frames(1);
				Input.mouseUp = true;
				Frames(1);
				return true;
			case "key":
			case "keydown":
			case "keyup":
				// IsDefined rejects a number such as 42, which Enum.TryParse would accept.
				if (w.Length != 2 || !Enum.TryParse(w[1], out key) || !Enum.IsDefined(key)) return false;
				if (w[0] != "keyup") Input.keysDown.Add(key);
				if (w[0] == "keyup") Input.keysUp.Add(key);
				Frames(1);
				if (w[0] == "key")
				{
					Input.keysUp.Add(key);
					Frames(1);
				}
				return true;
			case "show":
				if (w.Length != 1) return false;
				Console.Write(Screen());
				Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
				return true;
		}
		return false;
	}

	// Active sprites in the camera's view, in sortingOrder then creation order, one character per
	// 0.35 world units: the first character of the sprite's name. Transparent ones are not drawn.
	public static string Screen()
	{
		Camera cam = Camera.main;
		if (cam == null) return "";
		float halfW = cam.orthographicSize * cam.aspect, halfH = cam.orthographicSize;
		// With orthographicSize 9.6 and the camera's 750 by 1334 pixels, halfW is about 5.40,
		// giving 31 columns and 55 rows.
		int cols = (int)Math.Round(2 * halfW / cell), rows = (int)Math.Round(2 * halfH / cell);
		char[,] grid = new char[rows, cols];
		for (int r = 0; r < rows; r++)
			for (int c = 0; c < cols; c++) grid[r, c] = ' ';
		Vector3 o = cam.transform.position;
		// OrderBy is stable, so a later or higher-ordered sprite overwrites the cell. A sprite
		// named by a single space blanks what lies under it.
		foreach (SpriteRenderer sr in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().OrderBy(x => x.sortingOrder))
		{
			if (sr.sprite == null || string.IsNullOrEmpty(sr.sprite.name) || sr.color.a == 0 || sr.material.color.a == 0) continue;
			Vector3 p = sr.transform.position;
			// A sprite at world (0, -4), with the camera at the origin, lands in column 15, row
			// 38. Only its position counts, not its size.
			int col = (int)Math.Floor((p.x - (o.x - halfW)) / cell), row = (int)Math.Floor((o.y + halfH - p.y) / cell);
			if (col >= 0 && col < cols && row >= 0 && row < rows) grid[row, col] = sr.sprite.name[0];
		}
		var sb = new StringBuilder();
		for (int r = 0; r < rows; r++)
		{
			var line = new StringBuilder();
			for (int c = 0; c < cols; c++) line.Append(grid[r, c]);
			sb.Append(line.ToString().TrimEnd()).Append('\n');
		}
		return sb.ToString();
	}
}
