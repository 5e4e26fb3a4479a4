using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayTests
{
	[Fact]
	public void piece_spawns_after_countdown_and_falls_a_row_a_second()
	{
		Engine.Reset();
		Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cube-spawn-test");
		var audio = new GameObject("audio");
		var music = new GameObject("music");
		music.AddComponent<AudioSource>();
		var op = new GameObject("op");
		op.AddComponent<AudioSource>();
		var sc = audio.AddComponent<audioSc>();
		sc.musicObj = music;
		sc.opObj = op;
		var block = new GameObject("block");
		block.AddComponent<SpriteRenderer>().sprite = new Sprite("#");
		Engine.Prefab(block);
		var over = new GameObject("over");
		over.SetActive(false);
		cube.property = new tetris.sCubeProperty();
		cube.property.blocktypes.Add(11);
		var board = new GameObject("cube").AddComponent<cube>();
		board.blockObjs = new List<GameObject> { block };
		board.audioObj = audio;
		board.gameoverObj = over;

		float Lowest() { return Object.FindObjectsOfType<SpriteRenderer>().Min(s => s.transform.position.y); }
		for (int f = 0; f < 200; f++) Engine.Frame(1 / 60f);
		Assert.Empty(Object.FindObjectsOfType<SpriteRenderer>());
		for (int f = 0; f < 20; f++) Engine.Frame(1 / 60f);
		Assert.Equal(4, Object.FindObjectsOfType<SpriteRenderer>().Length);
		float top = Lowest();
		for (int f = 0; f < 60; f++) Engine.Frame(1 / 60f);
		Assert.Equal(top - 0.7f, Lowest(), 3);
	}
}
