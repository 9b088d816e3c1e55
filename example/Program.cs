// The example does the engine's part on the stand-in: it builds the three levels in place of their scenes,
// runs the frames and turns typed taps into the messages that the buttons send.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame is 1/60 s before Time.timeScale; wait turns seconds into frames with it.
	/// </summary>
	public const float Step = 1f / 60;
	/// <summary>
	/// One AudioClip per name across all levels. BackgroundMusicController.Play compares clip
	/// objects, so giving each level the same object lets the in-game music go on through a level
	/// load instead of restarting.
	/// </summary>
	static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public static void Main()
	{
		// Shows the screen after booting and again after every command, even one that only printed
		// help.
		Boot();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
			Show();
		}
	}

	/// <summary>Registers the levels, loads the title and runs its first frame.</summary>
	public static void Boot()
	{
		// The array position is the level index: 0 title, 1 game, 2 ending, as Load(0) here and
		// LoadLevel indices use.
		Engine.levels = new Action[] { Title, Game, Ending };
		Engine.Load(0);
		// Load only wakes the title's components; this first frame runs their Start.
		Engine.Frame(Step);
	}

	/// <summary>One command: tap OBJECT MESSAGE..., down, up or wait SECONDS.</summary>
	public static void Run(string line)
	{
		// Repeated spaces give no empty words; an empty line gives no words, so FirstOrDefault is
		// null and the default branch prints the help.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "tap":
				// Only active objects are searched, by exact name, so pooled copies must be named
				// with their "(Clone)" suffix.
				GameObject target = Engine.Objects.FirstOrDefault(g => g.name == words[1]);
				if (target == null)
				{
					Console.WriteLine("no " + words[1] + " in this level");
					return;
				}
				// All messages go out before the single frame, so "tap Title SoundSwitch
				// CheckSound" sends two messages and then runs one frame.
				foreach (string message in words.Skip(2)) target.SendMessage(message);
				break;
			case "down":
			case "up":
				// Only sets the flag; Input reports the press or release on the frame run below.
				Engine.finger = words[0] == "down";
				break;
			case "wait":
				// With the frame at the end this makes round(seconds / Step) frames in all: "wait
				// 1" runs 59 here plus 1 = 60, and "wait 0.01" rounds to 1 and runs only the final
				// one; "wait 0" still runs one frame.
				for (int i = (int)Math.Round(float.Parse(words[1]) / Step); i > 1; i--) Engine.Frame(Step);
				break;
			default:
				Console.WriteLine("commands: tap OBJECT MESSAGE..., down, up, wait SECONDS");
				return;
		}
		// A command that succeeds always ends with exactly one frame; an unknown object or command
		// returns before it.
		Engine.Frame(Step);
	}

	/// <summary>The screen as text: each active object that has a sprite or a text, with its playing clip.</summary>
	public static void Show()
	{
		Console.WriteLine("level " + Engine.level);
		foreach (GameObject g in Engine.Objects)
		{
			tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
			tk2dSpriteAnimator animator = g.GetComponent<tk2dSpriteAnimator>();
			tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
			// Objects with neither a sprite nor a text, such as the camera and controllers, are
			// left off the screen.
			if (sprite == null && text == null) continue;
			Console.WriteLine("  {0} {1} {2}{3}{4}{5}", g.name, g.transform.position, g.tag,
				text == null ? "" : " text " + text.text,
				sprite == null || sprite.spriteName == null ? "" : " sprite " + sprite.spriteName,
				animator == null || animator.playing == null ? "" : " clip " + animator.playing);
		}
	}

	static void Title()
	{
		MainCamera();
		TitleControl title = Make("Title").AddComponent<TitleControl>();
		// Introduce starts off-screen at x 800; begin brings it to 0 and move sends it back.
		title.Introduce = Sprite("Introduce", 800);
		title.Introduce.AddComponent<IntroduceButton>();
		title.Music = Make("Music");
		title.Music.AddComponent<tk2dSlicedSprite>();
		title.startIntroduce = Sprite("startIntroduce", 0, -300);
		title.TitleMusic = Clip("TitleMusic");
		title.EnterMusic = Clip("EnterMusic");
		title.IngameMusic = Clip("IngameMusic");
	}

	static void Game()
	{
		MainCamera();
		GameObject player = Sprite("Player", 0, 0, "Player");
		player.AddComponent<tk2dSpriteAnimator>();
		// The player and pooled objects get boxes, so the engine sends them OnTriggerEnter when
		// their boxes overlap.
		Box(player, 66.5f, 90);
		Player rabbit = player.AddComponent<Player>();
		// Hidden children of the player; coordinates are world positions at build time, so
		// superleft sits 40 left of the player.
		rabbit.Boom = Sprite("Boom", 0, 0, "Untagged", false, player);
		rabbit.Boom.AddComponent<tk2dSpriteAnimator>();
		rabbit.superleft = Sprite("superleft", -40, 0, "Untagged", false, player);
		rabbit.superright = Sprite("superright", 40, 0, "Untagged", false, player);

		Gamecontrol control = Make("Gamecontrol").AddComponent<Gamecontrol>();
		control.player = player;
		control.BG1 = Background("BG1", 0);
		control.BG2 = Background("BG2", -1136);
		control.StairMove = Make("StairMove");
		// Stair, snowball and star are built hidden as originals that the pool copies; the copies
		// are what appear on screen.
		control.stair = Sprite("Stair", 0, 0, "Untagged", false).AddComponent<StairBuild>();
		control.stair.StairMove = control.StairMove;
		GameObject snowball = Sprite("Snowball", 0, 0, "snowball", false);
		Box(snowball, 40, 40);
		control.snowball = snowball.AddComponent<Snowball>();
		control.snowball.DeathMusic = Clip("DeathMusic");
		GameObject movestar = Sprite("Star", 0, 0, "star", false);
		Box(movestar, 50, 50);
		control.movestar = movestar.AddComponent<star>();
		control.Score = Make("Score", -250, 520).AddComponent<tk2dTextMesh>();
		control.Menu = Sprite("Menu", 800);
		control.EnterMusic = Clip("EnterMusic");
		control.IngameMusic = Clip("IngameMusic");

		// The game's Introduce knows the player, unlike the title's.
		Sprite("Introduce").AddComponent<IntroduceButton>().player = player;
	}

	static void Ending()
	{
		MainCamera();
		EndingControl ending = Make("Ending").AddComponent<EndingControl>();
		ending.score1 = Make("score1", 0, 200).AddComponent<tk2dTextMesh>();
		ending.score2 = Make("score2", 0, 100).AddComponent<tk2dTextMesh>();
		ending.score3 = Make("score3", 0, 0).AddComponent<tk2dTextMesh>();
		ending.score = Make("score", 0, 400).AddComponent<tk2dTextMesh>();
		// Hidden until the run earns a place in the top three.
		ending.record = Sprite("record", 200, 400, "Untagged", false);
		ending.ResultMusic = Clip("ResultMusic");
		ending.IngameMusic = Clip("IngameMusic");
		ending.EnterMusic = Clip("EnterMusic");
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", bool on = true, GameObject parent = null)
	{
		GameObject g = new GameObject(name) { tag = tag };
		// The parent is set before the position, so x and y are world coordinates and the local
		// position is what is left after the parent's.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		g.SetActive(on);
		return g;
	}
	static GameObject Sprite(string name, float x = 0, float y = 0, string tag = "Untagged", bool on = true, GameObject parent = null)
	{
		GameObject g = Make(name, x, y, tag, on, parent);
		g.AddComponent<tk2dSprite>();
		return g;
	}
	static GameObject Background(string name, float y)
	{
		GameObject g = Sprite(name, 0, y);
		// The height 1136 matches BG2 being placed 1136 below BG1.
		g.AddComponent<Renderer>().bounds.size = new Vector3(640, 1136, 0);
		return g;
	}
	static void Box(GameObject g, float width, float height)
	{
		// Width and height are full sizes centred on the object's position; the engine counts an
		// overlap when the centres are closer than half the two sizes added.
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 0);
	}
	static void MainCamera()
	{
		Make("Main Camera", 0, 0, "MainCamera").AddComponent<Camera>();
	}
	static AudioClip Clip(string name)
	{
		if (!clips.ContainsKey(name)) clips[name] = new AudioClip { name = name };
		return clips[name];
	}
}
