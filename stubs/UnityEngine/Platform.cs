// Stand-in for what the scripts call of Unity's platform, maths and sound: Application, Random, Mathf,
// AudioSource and AudioClip, TouchScreenKeyboard and WWW. No browser, sound device or network here: OpenURL
// writes the address to the console, clips are blank placeholders with a name, and WWW fetches nothing.
using System;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Russian,
		Ukrainian
	}

	public static class Application
	{
		/// <summary>
		/// From the environment's language: LANG ru… is Russian, uk… Ukrainian, anything else English.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ru") ? SystemLanguage.Russian
					: lang.StartsWith("uk") ? SystemLanguage.Ukrainian : SystemLanguage.English;
			}
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Halves round to even.
		/// </summary>
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		bool playing;
		bool paused;

		public bool isPlaying => playing && !paused;

		public void Play()
		{
			playing = true;
			paused = false;
		}

		public void Pause()
		{
			paused = true;
		}

		public void UnPause()
		{
			paused = false;
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool hideInput;
	}

	/// <summary>
	/// Only gives a routine something to wait on for a frame.
	/// </summary>
	public class WWW
	{
		public WWW(string url)
		{
		}
	}
}
