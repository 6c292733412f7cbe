using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the scene that the player builds, with frames stepped by chosen seconds. Each test
/// starts from empty prefs in a file of its own.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Takes every Console.WriteLine of the stubs; tests clear its builder before the part whose
	/// output they check.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();
	Scene scene;

	public GameTests()
	{
		// GetTempFileName creates the file, so it is deleted here and the first Load finds nothing
		// and starts with empty prefs.
		File.Delete(prefs);
		// PlayerPrefs reads this variable on every Load and Save, so it must be set before
		// Engine.Reset.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Console.SetOut(output);
		// Clears the objects and routines left by the previous test and reloads the now empty
		// prefs.
		Engine.Reset();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>
	/// A new start of the game, with the prefs read back from their file, and its first frame.
	/// </summary>
	void Launch(string lang = "en_US.UTF-8")
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		// Reset reloads the prefs from the file, so a value set but not saved before a Launch is
		// lost.
		Engine.Reset();
		scene = new Scene();
		// The first frame runs Start on the active objects, the controller among them, which opens
		// the first panel.
		Engine.Step(0.02f);
	}

	/// <summary>
	/// Clicks start on the menu and runs the round's first frame.
	/// </summary>
	void Start()
	{
		scene.Click("start");
		Engine.Step(0.02f);
	}

	void Type(string letters)
	{
		foreach (var letter in letters)
		{
			scene.Type(letter);
			Engine.Step(0.02f);
		}
	}

	/// <summary>
	/// Types the next right letters of the round, then wrong ones, then lets the clock run out in frames of a
	/// quarter second.
	/// </summary>
	void PlayRound(int right, int wrong)
	{
		Start();
		var generator = scene.Current.generator;
		for (var i = 0; i < right; i++)
		{
			// Reads letters[lll] again before each letter, so every typed letter is the one the
			// round expects.
			Type(generator.letters[generator.lll].ToString());
		}
		Type(new string('#', wrong));
		// Runs until the results panel opens; a round that never ends would loop here forever.
		while (!scene.results.gameObject.activeSelf)
		{
			Engine.Step(0.25f);
		}
	}

	[Theory]
	[InlineData("ru_RU.UTF-8", 1, "Ваш Рекорд: 120")]
	[InlineData("uk_UA.UTF-8", 1, "Ваш Рекорд: 120")]
	[InlineData("en_US.UTF-8", 0, "Your Record: 120")]
	public void LaunchPicksTheLanguageAndOpensTheRatingOnTheThirdLaunch(string lang, int tl, string record)
	{
		// Saved so that the Load inside Launch finds it.
		PlayerPrefs.SetInt("Record", 120);
		PlayerPrefs.Save();
		Launch(lang);
		Assert.Equal(tl, PlayerPrefs.GetInt("TL"));
		Assert.Contains("Ad shown: skippable video", output.ToString());
		// The record shown on this English launch is still in the first launch's language, so TL
		// is kept from the first launch.
		Launch("en_US.UTF-8");
		var language = scene.Current;
		Assert.True(language.menu.gameObject.activeSelf);
		Assert.Equal(record, language.record.text);
		// The third launch shows the rating panel in place of the menu.
		Launch("en_US.UTF-8");
		Assert.True(scene.Current.rating.gameObject.activeSelf);
		Assert.False(scene.Current.menu.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("en_US.UTF-8", "^[A-Z][a-z]+$", "Time: 60 Seconds")]
	[InlineData("ru_RU.UTF-8", "^[А-ЯЁ][а-яё]+$", "Осталось: 60 Секунд")]
	public void StartOpensThePlayPanelWithThreeWords(string lang, string word, string timer)
	{
		Launch(lang);
		Start();
		var generator = scene.Current.generator;
		Assert.True(scene.Current.play.gameObject.activeSelf);
		Assert.False(scene.Current.menu.gameObject.activeSelf);
		Assert.All(new[] { generator.word1, generator.word2, generator.word3 }, text => Assert.Matches(word, text.text));
		Assert.Equal(timer, generator.timer.text);
	}

	[Fact]
	public void TypingColoursLettersFillsTheBarsAndCountsWordsAndWrongLetters()
	{
		Launch();
		// Left over from a round that was quit on the results screen.
		PlayerPrefs.SetInt("Wordsi", 3);
		// The later check that Wordsi is 1 shows that starting a round drops the 3 set above.
		Start();
		var generator = scene.english.generator;
		var word = new string(generator.letters);
		var (next, after) = (generator.word2.text, generator.word3.text);
		// A wrong letter before any right one leaves Wrongli at 0; after a right one it counts.
		Type("#");
		Assert.Equal(0, PlayerPrefs.GetInt("Wrongli"));
		Type(word.Substring(0, 1));
		Assert.StartsWith("<color=#FF0079FF>" + char.ToUpper(word[0]) + "</color>", generator.word1.text);
		// Each right letter fills both bars by one letter's share, for example 0.2 for a
		// five-letter word; compared to four decimal places.
		Assert.Equal(1f / word.Length, generator.upb.fillAmount, 4);
		Assert.Equal(1f / word.Length, generator.dpb.fillAmount, 4);
		Type("#");
		Assert.Equal(1, PlayerPrefs.GetInt("Wrongli"));
		Type(word.Substring(1));
		Assert.Equal(word.Length, PlayerPrefs.GetInt("Rightli"));
		Assert.Equal(1, PlayerPrefs.GetInt("Wordsi"));
		// A finished word moves the next two words up, and the upper bar goes back to empty.
		Assert.Equal((next, after), (generator.word1.text, generator.word2.text));
		Assert.Equal(0f, generator.upb.fillAmount);
	}

	[Fact]
	public void CountdownEndsInTheResultsWithTheEnglishForms()
	{
		Launch();
		Start();
		var generator = scene.english.generator;
		// Five seconds before any typing leave the timer at 60, so the count starts with the first
		// letter.
		Engine.Step(5f);
		Assert.Equal("Time: 60 Seconds", generator.timer.text);
		Type(generator.letters[0].ToString());
		// With the typed letter's 0.02-second frame, 59 seconds have run, leaving 1; one more
		// second ends the round.
		Engine.Step(58.98f);
		Assert.Equal("Time: 1 Second", generator.timer.text);
		Engine.Step(1f);
		Assert.True(scene.results.gameObject.activeSelf);
		Assert.False(scene.english.play.gameObject.activeSelf);
	}

	[Fact]
	public void CountdownFollowsTheRussianForms()
	{
		Launch("ru_RU.UTF-8");
		Start();
		var generator = scene.russian.generator;
		Type(generator.letters[0].ToString());
		// The three steps cover the three Russian plural endings, and at 21 the verb changes as
		// well.
		foreach (var (seconds, timer) in new[] { (35f, "Осталось: 25 Секунд"), (3f, "Осталось: 22 Секунды"), (1f, "Осталась: 21 Секунда") })
		{
			Engine.Step(seconds);
			Assert.Equal(timer, generator.timer.text);
		}
	}

	[Fact]
	public void ResultsGivePercentagesScoreAndLockTheButtonsThenShowAnAd()
	{
		Launch();
		PlayerPrefs.SetInt("Record", 500);
		output.GetStringBuilder().Clear();
		// Thirty right and ten wrong out of 40 give 75 and 25 percent; 30 letters in 60 seconds
		// give 0.5; 30 times 10 minus 10 times 10 gives 200.
		PlayRound(30, 10);
		Assert.Contains("Ad shown", output.ToString());
		var results = scene.results.gameObject.GetComponent<Results>();
		Assert.Equal(new[] { "30 ≈ 75 %", "10 ≈ 25 %" }, new[] { results.rightlE.text, results.wronglE.text });
		Assert.Equal("60 Seconds", results.timeE.text);
		// Built the same way as the game's text, so the float uses the current culture's decimal
		// sign.
		Assert.Equal(0.5f + " Letters", results.temppE.text);
		Assert.Equal("200 Score", results.scoreE.text);
		Assert.Equal(500, PlayerPrefs.GetInt("Record"));
		// One second after the results the buttons are still locked; by 1.5 seconds both are free.
		Engine.Step(1f);
		Assert.False(results.fff.interactable || results.sss.interactable);
		Engine.Step(0.5f);
		Assert.True(results.fff.interactable && results.sss.interactable);
	}

	[Fact]
	public void ResultsNeverGoBelowZeroAndRaiseTheRecord()
	{
		Launch();
		// Five right and nine wrong would be 50 minus 90, which shows as 0 and leaves the record
		// at 0.
		PlayRound(5, 9);
		Assert.Equal("0 Score", scene.results.gameObject.GetComponent<Results>().scoreE.text);
		Assert.Equal(0, PlayerPrefs.GetInt("Record"));
		scene.Click("menu");
		PlayRound(12, 0);
		Assert.Equal(120, PlayerPrefs.GetInt("Record"));
	}

	[Fact]
	public void AgainAndMenuResetTheRoundAndStopARunningOne()
	{
		Launch();
		PlayRound(3, 1);
		// Waits until the results buttons are interactable, since Click ignores locked ones.
		Engine.Step(2f);
		scene.Click("again");
		Assert.Equal(0, PlayerPrefs.GetInt("Rightli") + PlayerPrefs.GetInt("Wrongli") + PlayerPrefs.GetInt("Scorei"));
		var generator = scene.english.generator;
		// Right after again the timer reads 0 until the next frame sets it back to 60.
		Assert.Equal("Time: 0 Seconds", generator.timer.text);
		Engine.Step(0.02f);
		Assert.Equal("Time: 60 Seconds", generator.timer.text);
		Type(generator.letters[0].ToString());
		scene.Click("menu");
		Assert.True(scene.english.menu.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Rightli"));
		Start();
		Engine.Step(5f);
		Assert.Equal(0, generator.NowTest);
	}

	[Theory]
	[InlineData("en_US.UTF-8", "I got: 10 Points", "My HighScore: 10 Points")]
	[InlineData("ru_RU.UTF-8", "Я набрал: 10 Очков", "Мой Рекорд: 10 Очков")]
	public void ShareSendsTheScoreAndTheRecordToTheShareSheet(string lang, string score, string record)
	{
		Launch(lang);
		PlayRound(1, 0);
		// Lets the results buttons unlock before share is clicked.
		Engine.Step(2f);
		scene.Click("share");
		Engine.Step(0.02f);
		scene.Click("menu");
		scene.Click("share");
		Engine.Step(0.02f);
		var link = ", EXTRA_TEXT=https://play.google.com/store/apps/details?id=com.VelbeRio.SpeedTyping";
		// The stub keys setAction and setType by their names without set, and each putExtra by its
		// first argument, which GetStatic gives as the field's own name.
		Assert.Contains("startActivity: Share Via: Action=ACTION_SEND, Type=text/plain, EXTRA_SUBJECT=" + score, output.ToString());
		Assert.Contains("EXTRA_SUBJECT=" + record + ". ", output.ToString());
		Assert.Contains(link, output.ToString());
	}

	[Fact]
	public void RatingYesPutsThePromptOffAndNoBringsItBack()
	{
		var store = "OpenURL: https://play.google.com/store/apps/details?id=com.VelbeRio.SpeedTyping";
		// The third launch brings the rating prompt; no closes it without opening the store.
		Launch(); Launch(); Launch();
		scene.Click("no");
		Assert.True(scene.english.menu.gameObject.activeSelf);
		Assert.DoesNotContain(store, output.ToString());
		// The fourth and fifth launches skip the prompt, and the sixth shows it again.
		Launch(); Launch();
		Assert.False(scene.english.rating.gameObject.activeSelf);
		Launch();
		scene.Click("yes");
		Assert.Contains(store, output.ToString());
		Assert.Equal(-9997, PlayerPrefs.GetInt("Pt"));
		output.GetStringBuilder().Clear();
		scene.Click("rate");
		Assert.Contains(store, output.ToString());
	}

	[Fact]
	public void PauseStopsTheCountdownAndResumeGoesOn()
	{
		Launch();
		Start();
		var generator = scene.english.generator;
		Type(generator.letters[0].ToString());
		// Ten running seconds give 50; ten paused seconds keep it; ten more after resume give 40.
		Engine.Step(10f);
		scene.Click("pause");
		Engine.Step(10f);
		Assert.Equal("Time: 50 Seconds", generator.timer.text);
		scene.Click("resume");
		Engine.Step(10f);
		Assert.Equal("Time: 40 Seconds", generator.timer.text);
	}

	[Fact]
	public void MusicPlaysOneOfSixSongsPausesAndKeepsOneObject()
	{
		Launch();
		var music = GameObject.FindGameObjectsWithTag("GameMusic").Single();
		var source = music.GetComponent<AudioSource>();
		Assert.Contains(source.clip, music.GetComponent<Music>().songs);
		Assert.True(source.isPlaying);
		// The music follows the Music pref on the next frame: 1 pauses it, 0 plays it.
		PlayerPrefs.SetInt("Music", 1);
		Engine.Step(0.02f);
		Assert.False(source.isPlaying);
		PlayerPrefs.SetInt("Music", 0);
		Engine.Step(0.02f);
		Assert.True(source.isPlaying);
		// After a frame only the first music object is still found by its tag.
		scene.AddMusic();
		Engine.Step(0.02f);
		Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("GameMusic"));
		// Off at the launch, then turned on.
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.Save();
		Launch();
		source = GameObject.FindGameObjectsWithTag("GameMusic").Single().GetComponent<AudioSource>();
		Assert.False(source.isPlaying);
		PlayerPrefs.SetInt("Music", 0);
		Engine.Step(0.02f);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void EscapeQuits()
	{
		Launch();
		Engine.Step(0.02f);
		Assert.False(Engine.quitRequested);
		// Press holds Escape only through the next Step, which clears the held keys at its end.
		Engine.Press(KeyCode.Escape);
		Engine.Step(0.02f);
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void TheHintGoesTwoSecondsAfterTheStartAndWaitsWhilePaused()
	{
		Launch();
		Start();
		// The 1.5 seconds and the 0.02-second launch frame stay short of two; the hint lasts
		// through the pause and goes after 0.6 seconds more.
		Engine.Step(1.5f);
		scene.Click("pause");
		Engine.Step(5f);
		Assert.True(scene.hint.gameObject.activeSelf);
		scene.Click("resume");
		Engine.Step(0.6f);
		Assert.False(scene.hint.gameObject.activeSelf);
		// Destroy takes the object out of Engine.Objects at the end of the frame, not only
		// deactivates it.
		Assert.DoesNotContain(scene.hint.gameObject, Engine.Objects);
	}
}
