/*
 * Runs the game in this process through Program.Boot and Program.Run, with the console sent into
 * one shared writer so each helper can return just what its commands printed. Engine state,
 * Gamecontrol's static fields, the kept music object and the prefs file all outlive a test, so
 * every test starts with Boot, StartRun or Result and sets any static it depends on. Tests run one
 * at a time because they share that state and the console. One test starts the example as separate
 * processes to check what is saved between launches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example joins it: its levels on the engine stand-in, its taps, the finger and the
/// frames. The first tests play the game's jobs in order; the rest are the rules they rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Every console line lands here; Play and Boot clear it first, so their return value holds
	/// only the lines their own commands printed.
	/// </summary>
	static readonly StringWriter output = new StringWriter();

	static GameTests()
	{
		// A prefs file of its own per test process, deleted at start, so no saved sound setting or
		// best score carries over from an earlier run; the variable is set before any test touches
		// PlayerPrefs.
		string prefs = Path.Combine(Path.GetTempPath(), "rabbit-test-prefs-" + Environment.ProcessId);
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetOut(output);
	}

	/// <summary>Runs the example's commands and returns what they printed.</summary>
	static string Play(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Program.Run(command);
		return output.ToString();
	}
	static string Boot()
	{
		output.GetStringBuilder().Clear();
		// A test that ended with the finger down would otherwise start the next one with a held
		// finger.
		Engine.finger = false;
		Program.Boot();
		return output.ToString();
	}
	static void StartRun()
	{
		Boot();
		// startmenu loads the game level frozen (AssertFreshRun expects Time.timeScale 0), and
		// begin unfreezes it, so the rabbit is running when this returns.
		Play("tap Title startmenu", "tap Introduce begin");
	}
	/// <summary>Stores a top three, shows the result of a run that scored score and returns its four texts.</summary>
	static string[] Result(float score, float first, float second, float third)
	{
		Boot();
		PlayerPrefs.SetFloat("13760_Score1", first);
		PlayerPrefs.SetFloat("13760_Score2", second);
		PlayerPrefs.SetFloat("13760_Score3", third);
		Gamecontrol.score = score;
		// Loads the ending level directly and reads the four texts right away, without running a
		// frame.
		Engine.Load(2);
		return new[] { "score1", "score2", "score3", "score" }.Select(n => Get<tk2dTextMesh>(n).text).ToArray();
	}
	/// <summary>Drops a snowball on the player for a few frames and takes it away; true when that ended the run.</summary>
	static bool SnowballOnPlayer()
	{
		// Spawns from the same pool the game uses, so the ball is a real pooled copy; "wait 0.05"
		// is three frames, enough for the engine's overlap check to fire, and the ball is recycled
		// so it does not stay on the rabbit.
		Snowball ball = ObjectPoolExtensions.Spawn(Get<Gamecontrol>("Gamecontrol").snowball, Find("Player").transform.position);
		Play("wait 0.05");
		ball.Recycle();
		return Player.isover;
	}
	static void StarOnPlayer()
	{
		// Only spawns the star on the rabbit; the caller's next wait runs the frames that make
		// them touch.
		ObjectPoolExtensions.Spawn(Get<Gamecontrol>("Gamecontrol").movestar, Find("Player").transform.position);
	}
	static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(g => g.name == name); }
	static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
	static List<GameObject> Tagged(string tag) { return Engine.Objects.Where(g => g.tag == tag).ToList(); }
	/// <summary>
	/// The kept music object outlives level loads, so this reads the same AudioSource in every
	/// test.
	/// </summary>
	static AudioSource Music { get { return BackgroundMusicController.Instance.GetComponent<AudioSource>(); } }
	static void AssertFreshRun()
	{
		// The values a new run must start with, whatever the previous test left in the static
		// fields.
		Assert.Equal((1, 400f, 0f, false, true, false, 300f, 200f, false),
			(Engine.level, Gamecontrol.speed, Gamecontrol.score, Gamecontrol.isleft, Gamecontrol.isright, Gamecontrol.ismousedown, Snowball.speed, star.speed, Player.isover));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StartPlaysTheTitleMusicAndShowsTheMusicSetting()
	{
		// Stopping first makes the check prove that booting started the title music, not that an
		// earlier test left it playing.
		Music.Stop();
		Boot();
		Assert.True(Music.isPlaying);
		Assert.Equal("TitleMusic", Music.clip.name);
		// "5" is the music switch's sprite when the setting is on and "9" when it is off.
		Assert.Equal(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn ? "5" : "9", Get<tk2dSlicedSprite>("Music").spriteName);
	}

	[Fact]
	public void TheIntroductionOpensAndCloses()
	{
		Boot();
		Play("tap Title begin");
		Assert.Equal(new Vector3(0, 0, 0), Find("Introduce").transform.position);
		Play("tap Introduce move");
		Assert.Equal(new Vector3(800, 0, 0), Find("Introduce").transform.position);
	}

	[Fact]
	public void TheSoundSwitchFlipsAndSavesBothSettings()
	{
		Boot();
		// Two passes flip the setting one way and back, so the test ends where it began whatever
		// the saved state was.
		for (int i = 0; i < 2; i++)
		{
			bool on = PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn;
			AudioState now = on ? AudioState.turnOff : AudioState.turnOn;
			// The click is heard at the volume from before the flip: 0.5 when sound was on, 0 when
			// off.
			Assert.Contains("sound AudioController: button_click at volume " + (on ? "0.5" : "0"), Play("tap Title SoundSwitch CheckSound"));
			Assert.Equal((now, now), (PlayerPrefsController.Instance.bgMusicState, PlayerPrefsController.Instance.soundEffectState));
			Assert.Equal(((int)now, (int)now), (PlayerPrefs.GetInt("13760_Game_BGMusicState"), PlayerPrefs.GetInt("13760_Game_SoundEffectState")));
			Assert.Equal(on ? 0 : 0.5f, Music.volume);
			Assert.Equal(on ? 0 : 0.5f, EffectMusicController.Instance.GetComponent<AudioSource>().volume);
			Assert.Equal(on ? "9" : "5", Get<tk2dSlicedSprite>("Music").spriteName);
		}
	}

	[Fact]
	public void ASecondStartKeepsTheSoundSettingAndTheBestScores()
	{
		string prefs = Path.GetTempFileName();
		// First launch: turns the sound off, starts a run and waits 20 seconds, long enough in
		// this seeded run for a snowball to end it and the ending to show the top three.
		string first = Example(prefs, "tap Title SoundSwitch", "tap Title startmenu", "tap Introduce begin", "wait 20");
		// Show prints a text as its line's last word, so this is score1's text from the last
		// ending screen printed.
		string best = first.Split('\n').Last(l => l.StartsWith("  score1 ")).Split(' ').Last();
		string second = Example(prefs, "tap Title sharebutton");
		File.Delete(prefs);
		Assert.Contains("sound BackgroundMusicController: TitleMusic at volume 0", second);
		Assert.Contains("Music (0.0, 0.0, 0.0) Untagged sprite 9", second);
		// The share text writes the score in its own format, so it is parsed and formatted with
		// two decimals to compare with score1's text.
		Assert.Equal(best, float.Parse(Regex.Match(second, "跑出了([0-9.]+)米").Groups[1].Value).ToString("f2"));
	}
	static string Example(string prefs, params string[] commands)
	{
		// Runs the same example program; closing standard input makes ReadLine return null, which
		// ends Main's loop and the process.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["PLAYERPREFS"] = prefs;
		using (Process example = Process.Start(start))
		{
			example.StandardInput.Write(string.Join("\n", commands));
			example.StandardInput.Close();
			return example.StandardOutput.ReadToEnd();
		}
	}

	[Fact]
	public void TheEnterSoundPlaysAsAnEffect()
	{
		Boot();
		Assert.Contains("sound AudioController: EnterMusic", Play("tap Title EnterMusicControl"));
	}

	[Fact]
	public void TheTitleSharesTheBestScore()
	{
		Boot();
		PlayerPrefs.SetFloat("13760_Score1", 7.5f);
		Assert.Contains("share: 超好玩的小游戏《天天兔跑》，我最终跑出了7.5米的好成绩，你能超过我吗？", Play("tap Title sharebutton"));
	}

	[Fact]
	public void FeedbackOpensTheFeedbackPage()
	{
		Boot();
		Assert.Contains("feedback", Play("tap Title feedback"));
	}

	[Fact]
	public void StartMenuResetsTheRunAndLoadsItFrozen()
	{
		Boot();
		(Gamecontrol.speed, Gamecontrol.score, Gamecontrol.isleft, Gamecontrol.isright, Gamecontrol.ismousedown) = (0, 9, true, false, true);
		(Snowball.speed, star.speed, Player.isover) = (0, 0, true);
		Play("tap Title startmenu");
		AssertFreshRun();
	}

	[Fact]
	public void BeginHidesTheIntroductionAndLetsTheRunGo()
	{
		Boot();
		Play("tap Title startmenu");
		// begin switches the background music to the in-game clip.
		Assert.Contains("sound BackgroundMusicController: IngameMusic", Play("tap Introduce begin"));
		Assert.Equal(800, Find("Introduce").transform.position.x);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Clip1", Get<tk2dSpriteAnimator>("Player").playing);
	}

	[Fact]
	public void TheRabbitTurnsAtTheWallsWhileTheWorldScrollsAndTheScoreRises()
	{
		StartRun();
		Transform player = Find("Player").transform, bg1 = Find("BG1").transform, bg2 = Find("BG2").transform;
		// The rabbit starts moving right on Clip1, reaches the right wall within a second and
		// turns left on Clip3, then at the left wall turns back to Clip1.
		Play("wait 1");
		Assert.InRange(player.position.x, 170, 190);
		Assert.Equal("Clip3", Get<tk2dSpriteAnimator>("Player").playing);
		Play("wait 1.5");
		Assert.InRange(player.position.x, -170, -150);
		Assert.Equal("Clip1", Get<tk2dSpriteAnimator>("Player").playing);
		// About one point a second at speed 400; the hold test shows a quarter of that at speed
		// 100.
		Assert.Equal(2.53f, Gamecontrol.score, 0.02f);
		Assert.Equal(Gamecontrol.score.ToString("f2"), Get<tk2dTextMesh>("Score").text);
		Assert.Equal(0.267949f * 400 * Gamecontrol.score, bg1.position.y, 0.5f);
		// BG2 stays exactly one background height (1136) below BG1.
		Assert.Equal(bg1.position.y - 1136, bg2.position.y, 0.01f);
		bg1.position = new Vector3(0, 1135, 0);
		Play("wait 0.01");
		// One frame at speed 400 moves it 0.267949 × 400 / 60 ≈ 1.786, taking it past 1136, so it
		// wraps down by two background heights.
		Assert.Equal(1135 + 1.786f - 2 * 1136, bg1.position.y, 0.01f);
	}

	[Fact]
	public void HoldingSlowsTheRunAndLettingGoRestoresIt()
	{
		StartRun();
		float score = Gamecontrol.score;
		Play("down", "wait 1");
		Assert.Equal(100, Gamecontrol.speed);
		Assert.Equal("Clip2", Get<tk2dSpriteAnimator>("Player").playing);
		// Holding drops speed to 100, and the score then rises at about a quarter of its rate at
		// 400.
		Assert.Equal(0.254f, Gamecontrol.score - score, 0.002f);
		Play("up");
		Assert.Equal(400, Gamecontrol.speed);
		Assert.Equal("Clip1", Get<tk2dSpriteAnimator>("Player").playing);
	}

	[Fact]
	public void SnowballsFallEveryOneAndAHalfSecondsAndGoBackToThePool()
	{
		StartRun();
		// No snowball before 1.45 s, one by 1.55 s.
		Play("wait 1.45");
		Assert.Empty(Tagged("snowball"));
		Play("wait 0.1");
		GameObject ball = Assert.Single(Tagged("snowball"));
		Assert.Equal(535, ball.transform.position.y, 0.01f);
		Play("wait 0.5");
		// 150 units down in 0.5 s is Snowball.speed 300 per second.
		Assert.Equal(385, ball.transform.position.y, 0.01f);
		// Put below the bottom, the ball is recycled within three frames.
		ball.transform.position = new Vector3(0, -595, 0);
		Play("wait 0.05");
		Assert.False(ball.activeSelf);
		Play("wait 1");
		// The next spawn takes the recycled ball from the pool instead of making a new copy, so
		// the only snowball is the same object.
		Assert.Same(ball, Assert.Single(Tagged("snowball")));
	}

	[Fact]
	public void ASnowballOnTheRabbitEndsTheRun()
	{
		StartRun();
		Play("wait 1.55");
		GameObject player = Find("Player"), boom = Get<Player>("Player").Boom;
		Tagged("snowball")[0].transform.position = player.transform.position;
		// The hit plays the death sound and swaps the sprite to "12.1" in this run.
		Assert.Contains("sound AudioController: DeathMusic", Play("wait 0.05"));
		Assert.Equal("12.1", player.GetComponent<tk2dSprite>().spriteName);
		Assert.True(boom.activeSelf);
		Assert.Equal("Clip5", boom.GetComponent<tk2dSpriteAnimator>().playing);
		// Holding after the hit must not bring speed back: every speed stays 0.
		Play("down");
		Assert.Equal((0f, 0f, 0f, true), (Gamecontrol.speed, Snowball.speed, star.speed, Player.isover));
		// The rabbit is hidden by 0.95 s after the press but the level is still the game; within
		// 0.5 s more the ending loads.
		Play("wait 0.95");
		Assert.False(player.activeSelf);
		Assert.Equal(1, Engine.level);
		Play("wait 0.5");
		Assert.Equal(2, Engine.level);
	}

	[Fact]
	public void AStarBoostsTheRabbitForFourSecondsThenItBlinks()
	{
		StartRun();
		Snowball.speed = 0;
		// Snowballs are stopped so they cannot end the run; the first star appears between 9.95
		// and 10.05 s.
		Play("wait 9.95");
		Assert.Empty(Tagged("star"));
		Play("wait 0.1");
		GameObject movestar = Assert.Single(Tagged("star")), player = Find("Player");
		Player rabbit = player.GetComponent<Player>();
		movestar.transform.position = player.transform.position;
		float score = Gamecontrol.score;
		Play("wait 0.3");
		Assert.False(movestar.activeSelf);
		Assert.Equal(("superplayer", 800f), (player.tag, Gamecontrol.speed));
		// At speed 800 the score rises about twice as fast as at 400.
		Assert.Equal(0.583f, Gamecontrol.score - score, 0.01f);
		// The left or right glow shows on the side the rabbit is moving to.
		Assert.Equal((Gamecontrol.isleft, Gamecontrol.isright), (rabbit.superleft.activeSelf, rabbit.superright.activeSelf));
		GameObject ball = Tagged("snowball")[0];
		ball.transform.position = player.transform.position + new Vector3(30, 0, 0);
		float x = ball.transform.position.x;
		Play("wait 1.1");
		// A snowball touching the boosted rabbit does not end the run; it ends up 600 further
		// right after 1.1 s.
		Assert.Equal(x + 600, ball.transform.position.x, 0.01f);
		// About four seconds after the star the boost ends: the tag becomes "1Player", speed is
		// 400 again and the sprite is see-through.
		Play("wait 2.7");
		Assert.Equal(("1Player", 400f), (player.tag, Gamecontrol.speed));
		Assert.True(player.GetComponent<tk2dSprite>().color.a < 1);
		// About 1.2 s of blinking later the rabbit is plain again at full alpha.
		Play("wait 1.2");
		Assert.Equal("Player", player.tag);
		Assert.Equal(1, player.GetComponent<tk2dSprite>().color.a);
		// A second star, while boosted and then while blinking, starts the four seconds over.
		StarOnPlayer();
		Play("wait 2");
		StarOnPlayer();
		Play("wait 2.1");
		Assert.Equal(("superplayer", 800f), (player.tag, Gamecontrol.speed));
		Play("wait 2.4");
		Assert.Equal("1Player", player.tag);
		StarOnPlayer();
		Play("wait 1.1");
		// A star taken while blinking restores the boost and full alpha.
		Assert.Equal(("superplayer", 800f, 1f), (player.tag, Gamecontrol.speed, player.GetComponent<tk2dSprite>().color.a));
	}

	[Fact]
	public void AStairThatScrollsPastTheTopIsPlacedBelowTheChain()
	{
		StartRun();
		Snowball.speed = 0;
		GameObject top = Find("Stair(Clone)");
		Play("wait 7");
		Assert.Equal(1, Get<Gamecontrol>("Gamecontrol").count);
		// Stairs sit 624 apart; the top one, after scrolling past, is moved to -1872, one step
		// below the lowest at -1248.
		Assert.Equal(new[] { -1872.0, -624, -1248 }, Engine.Objects.Where(g => g.name == "Stair(Clone)").Select(g => Math.Round(g.transform.localPosition.y)));
		// The moved stair is the same object that was first, not a new copy.
		Assert.Same(top, Find("Stair(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndBackLeaves()
	{
		StartRun();
		Play("tap Gamecontrol Pause");
		Assert.Equal(new Vector3(0, 0, 0), Find("Menu").transform.position);
		float score = Gamecontrol.score;
		Play("down", "wait 1");
		// While paused, time is stopped: the score does not move and holding does not slow the
		// speed.
		Assert.Equal((0f, score, 400f), (Time.timeScale, Gamecontrol.score, Gamecontrol.speed));
		Play("up", "tap Gamecontrol Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(800, 0, 0), Find("Menu").transform.position);
		Assert.Contains("sound AudioController: EnterMusic", Play("tap Gamecontrol Back"));
		Assert.Equal(0, Engine.level);
	}

	[Fact]
	public void TheResultShowsTheRunInTheTopThree()
	{
		// 2.5 goes between 3 and 2, and the old third, 1, drops out.
		Assert.Equal(new[] { "3.00", "2.50", "2.00", "2.50" }, Result(2.5f, 3, 2, 1));
		Assert.Equal((3f, 2.5f, 2f), (PlayerPrefs.GetFloat("13760_Score1"), PlayerPrefs.GetFloat("13760_Score2"), PlayerPrefs.GetFloat("13760_Score3")));
		Assert.NotNull(Find("record"));
		Assert.Equal("ResultMusic", Music.clip.name);
	}

	[Fact]
	public void ARunTakesItsPlaceInTheTopThreeAndATieGoesAbove()
	{
		Assert.Equal(new[] { "4.00", "3.00", "2.00", "4.00" }, Result(4, 3, 2, 1));
		// 1.5 takes third place, below 2.
		Assert.Equal(new[] { "3.00", "2.00", "1.50", "1.50" }, Result(1.5f, 3, 2, 1));
		Assert.Equal(new[] { "3.00", "2.00", "1.00", "0.50" }, Result(0.5f, 3, 2, 1));
		// 0.5 is below all three, so the record mark stays hidden.
		Assert.Null(Find("record"));
		Result(1, 3, 2, 1);
		// A run equal to the third score, 1 against 1, still counts and shows the record mark.
		Assert.NotNull(Find("record"));
	}

	[Fact]
	public void AgainRestartsTheRunFrozenWithTheMusicGoingOn()
	{
		Result(5, 3, 2, 1);
		(Gamecontrol.speed, Snowball.speed, star.speed, Player.isover) = (0, 0, 0, true);
		string said = Play("tap Ending again");
		Assert.Contains("sound AudioController: EnterMusic", said);
		// "again" plays the enter effect and switches the music to the in-game clip.
		Assert.Contains("sound BackgroundMusicController: IngameMusic", said);
		AssertFreshRun();
		// The same clip object is already playing, so begin does not start it again.
		Assert.DoesNotContain("IngameMusic", Play("tap Introduce begin"));
		Assert.Equal("IngameMusic", Music.clip.name);
	}

	[Fact]
	public void BackFromTheResultGoesToTheTitle()
	{
		Result(5, 3, 2, 1);
		// Frozen time set here shows that back sets Time.timeScale to 1.
		Time.timeScale = 0;
		Assert.Contains("sound AudioController: EnterMusic", Play("tap Ending back"));
		Assert.Equal((0, 1f), (Engine.level, Time.timeScale));
	}

	[Fact]
	public void TheResultSharesTheBestScore()
	{
		Result(2, 3, 2, 1);
		// The result shares the best stored score, 3, not this run's 2, written as "3".
		Assert.Contains("我最终跑出了3米的好成绩", Play("tap Ending sharebutton"));
	}

	[Fact]
	public void TheReviewFlagTurnsOnForGood()
	{
		PlayerPrefsController.Instance.ChangeReviewState();
		PlayerPrefsController.Instance.ChangeReviewState();
		// A second call leaves it on; the flag does not toggle back.
		Assert.Equal(ReviewState.On, PlayerPrefsController.Instance.reviewState);
		Assert.Equal(1, PlayerPrefs.GetInt("13760_Game_ReviewState"));
	}

	[Fact]
	public void SnowballsComeFasterAsTheScoreGrows()
	{
		Boot();
		Play("tap Title startmenu");
		// At score 30 the first snowball comes between 1.25 and 1.35 s, sooner than the 1.5 s of a
		// new run.
		Gamecontrol.score = 30;
		Play("tap Introduce begin");
		Snowball.speed = 0;
		Play("wait 1.25");
		Assert.Empty(Tagged("snowball"));
		Play("wait 0.1");
		Assert.Single(Tagged("snowball"));
		// At score 45 the gap shrinks again: the third ball arrives between 0.9 and 1.0 s after
		// the check that still saw two.
		Gamecontrol.score = 45;
		Play("wait 1.3");
		Assert.Equal(2, Tagged("snowball").Count);
		Play("wait 0.9");
		Assert.Equal(2, Tagged("snowball").Count);
		Play("wait 0.1");
		Assert.Equal(3, Tagged("snowball").Count);
	}

	[Fact]
	public void OnlyThePlainPlayerIsHit()
	{
		StartRun();
		Snowball.speed = 0;
		StarOnPlayer();
		Play("wait 0.1");
		// The boosted rabbit is not hit.
		Assert.False(SnowballOnPlayer());
		Play("wait 4");
		Assert.Equal("1Player", Find("Player").tag);
		// The blinking rabbit is not hit either.
		Assert.False(SnowballOnPlayer());
		Play("wait 1.2");
		Assert.Equal("Player", Find("Player").tag);
		Assert.True(SnowballOnPlayer());
		// Only the plain rabbit is hit; the sprite follows its direction: "12" moving right,
		// "12.1" moving left.
		Assert.Equal(Gamecontrol.isright ? "12" : "12.1", Get<tk2dSprite>("Player").spriteName);
	}

	[Fact]
	public void TheBoostEndsAtTheSpeedOfTheFinger()
	{
		StartRun();
		Snowball.speed = 0;
		StarOnPlayer();
		Play("down", "wait 4.1");
		// A boost that ends while the finger is held leaves speed 100, not 400.
		Assert.Equal((100f, true), (Gamecontrol.speed, Gamecontrol.ismousedown));
		Assert.Equal(Gamecontrol.isleft ? "Clip4" : "Clip2", Get<tk2dSpriteAnimator>("Player").playing);
		Play("wait 1.3");
		StarOnPlayer();
		// Releasing during the boost means it ends at 400, where one second adds one point.
		Play("wait 0.1", "up", "wait 4.1");
		float score = Gamecontrol.score;
		Play("wait 1");
		Assert.Equal((400f, false), (Gamecontrol.speed, Gamecontrol.ismousedown));
		Assert.Equal(1, Gamecontrol.score - score, 0.01f);
	}

	[Fact]
	public void TheClipFollowsTheDirectionAndTheHoldAtTheWalls()
	{
		StartRun();
		Snowball.speed = 0;
		tk2dSpriteAnimator clip = Get<tk2dSpriteAnimator>("Player");
		// Clips: right Clip1 free, Clip2 held; left Clip3 free, Clip4 held. After 2.9 s held the
		// rabbit is moving left.
		Play("down", "wait 2.9");
		Assert.Equal("Clip4", clip.playing);
		Play("up");
		Assert.Equal("Clip3", clip.playing);
		Play("down");
		Assert.Equal("Clip4", clip.playing);
		Play("wait 5.8");
		// Another 5.8 s of holding brings it back to moving right, held.
		Assert.Equal("Clip2", clip.playing);
	}
}
