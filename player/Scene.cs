using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the scene's part: creates the game's objects, puts the scripts on them, fills their public fields and
/// wires the buttons and the input field. All panels start inactive; UI_Control.Start opens the first one.
/// </summary>
public class Scene
{
	public class Panel
	{
		public GameObject gameObject;
		public readonly List<Text> texts = new List<Text>();
		public readonly Dictionary<string, (Button button, Action click)> buttons = new Dictionary<string, (Button, Action)>();
		public InputField input;
	}

	public class Language
	{
		public Panel menu;
		public Panel rating;
		public Panel play;
		public Text record;
		public Generatore generator;
	}

	public readonly List<Panel> panels = new List<Panel>();
	public readonly GameObject controller;
	public readonly Language english;
	public readonly Language russian;
	public readonly Panel results;
	public readonly Panel hint;

	public Scene()
	{
		controller = new GameObject("controller");
		var ui = controller.AddComponent<UI_Control>();
		controller.AddComponent<Quit>();
		var sounds = Enumerable.Range(0, 4).Select(i => controller.AddComponent<AudioSource>()).ToArray();
		(ui.AS1, ui.AS2, ui.AS3, ui.AS4) = (sounds[0], sounds[1], sounds[2], sounds[3]);

		results = AddPanel("results");
		var rez = results.gameObject.AddComponent<Results>();
		results.gameObject.AddComponent<ShareResults>();
		FillTexts(results, rez);
		rez.fff = AddButton(results, "again", () => Switch("ReReRe", results, Current.play));
		rez.sss = AddButton(results, "share", () => results.gameObject.SendMessage("OnAndroidTextSharingClick"));
		AddButton(results, "menu", () => Switch("ReNew", results, Current.menu));
		rez.UI_Countroll = controller;

		english = AddLanguage("English", sounds);
		russian = AddLanguage("Russian", sounds);
		(ui.menE, ui.RatE, ui.generatorE, ui.Maille, ui.recorde) = (english.menu.gameObject, english.rating.gameObject, english.play.gameObject, english.menu.gameObject, english.record);
		(ui.menR, ui.RatR, ui.generatorR, ui.Maillr, ui.recordr) = (russian.menu.gameObject, russian.rating.gameObject, russian.play.gameObject, russian.menu.gameObject, russian.record);

		AddMusic();

		hint = AddPanel("hint");
		hint.gameObject.SetActive(true);
		hint.gameObject.AddComponent<Kill>();
		AddText(hint).text = "Buttons: /name clicks one; any other line is typed; /esc quits";
	}

	/// <summary>
	/// The language that TL picks.
	/// </summary>
	public Language Current => PlayerPrefs.GetInt("TL") == 1 ? russian : english;

	public IEnumerable<Panel> Open => panels.Where(panel => panel.gameObject.activeSelf);

	public GameObject AddMusic()
	{
		var music = new GameObject("music") { tag = "GameMusic" };
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>().songs = Enumerable.Range(1, 6).Select(i => new AudioClip("song " + i)).ToArray();
		return music;
	}

	/// <summary>
	/// Clicks the button of that name on the open screen, unless it is not interactable.
	/// </summary>
	public void Click(string name)
	{
		var panel = Open.FirstOrDefault(panel => panel.buttons.ContainsKey(name));
		if (panel != null && panel.buttons[name].button.interactable)
		{
			panel.buttons[name].click();
		}
	}

	/// <summary>
	/// Sets the letter as the open input field's text and sends Check, as the field's value-changed event does.
	/// </summary>
	public void Type(char letter)
	{
		foreach (var panel in Open.Where(panel => panel.input != null).ToArray())
		{
			panel.input.text = letter.ToString();
			panel.gameObject.SendMessage("Check");
		}
	}

	/// <summary>
	/// The open panels with their non-empty texts and buttons, and the music's clip and whether it plays.
	/// </summary>
	public string Screen()
	{
		var lines = Open.Select(panel => "[" + panel.gameObject.name + "] "
			+ string.Join(" | ", panel.texts.Select(text => text.text).Where(text => text != ""))
			+ string.Concat(panel.buttons.Keys.Select(name => "  /" + name))).ToList();
		var music = GameObject.FindGameObjectsWithTag("GameMusic").FirstOrDefault()?.GetComponent<AudioSource>();
		if (music?.clip != null)
		{
			lines.Add("[music] " + music.clip.name + (music.isPlaying ? ", playing" : ", paused"));
		}
		return string.Join(Environment.NewLine, lines);
	}

	Language AddLanguage(string name, AudioSource[] sounds)
	{
		var language = new Language { menu = AddPanel("menu " + name), rating = AddPanel("rating " + name), play = AddPanel("play " + name) };
		language.record = AddText(language.menu);
		language.menu.gameObject.AddComponent<ShareResults>();
		AddButton(language.menu, "start", () => controller.SendMessage("BeginEnglish"));
		AddButton(language.menu, "rate", () => controller.SendMessage("GOOGLE"));
		AddButton(language.menu, "share", () => language.menu.gameObject.SendMessage("OnAndroidTextSharingClickRecord"));

		AddButton(language.rating, "yes", () => Switch("Rate_Yes", language.rating, language.menu));
		AddButton(language.rating, "no", () => Switch("Rate_No", language.rating, language.menu));

		var generator = language.generator = language.play.gameObject.AddComponent<Generatore>();
		FillTexts(language.play, generator);
		generator.inn = language.play.input = new InputField();
		(generator.upb, generator.dpb) = (new Image(), new Image());
		(generator.AS1, generator.AS2, generator.AS3, generator.AS4) = (sounds[0], sounds[1], sounds[2], sounds[3]);
		(generator.rez, generator.play) = (results.gameObject, language.play.gameObject);
		AddButton(language.play, "pause", () => controller.SendMessage("Sto"));
		AddButton(language.play, "resume", () => controller.SendMessage("Resume"));
		AddButton(language.play, "menu", () => Switch("ReNew", language.play, language.menu));
		return language;
	}

	/// <summary>
	/// Sends the method to the controller, then closes one panel and opens another.
	/// </summary>
	void Switch(string method, Panel from, Panel to)
	{
		controller.SendMessage(method);
		from.gameObject.SetActive(false);
		to.gameObject.SetActive(true);
	}

	Panel AddPanel(string name)
	{
		var panel = new Panel { gameObject = new GameObject(name) };
		panel.gameObject.SetActive(false);
		panels.Add(panel);
		return panel;
	}

	Text AddText(Panel panel)
	{
		var text = new Text();
		panel.texts.Add(text);
		return text;
	}

	/// <summary>
	/// Gives each public Text field of the component a text of the panel.
	/// </summary>
	void FillTexts(Panel panel, Component component)
	{
		foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(field => field.FieldType == typeof(Text)))
		{
			field.SetValue(component, AddText(panel));
		}
	}

	Button AddButton(Panel panel, string name, Action click)
	{
		var button = new Button();
		panel.buttons[name] = (button, click);
		return button;
	}
}
