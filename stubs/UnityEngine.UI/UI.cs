// Stand-in for Unity's UI components (UnityEngine.UI): Text, InputField, Image and Button, with the members the
// scripts call; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text
	{
		public string text = "";
	}

	public class InputField
	{
		public string text = "";
	}

	public class Image
	{
		float fill;

		/// <summary>
		/// Stays between 0 and 1.
		/// </summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Button
	{
		public bool interactable = true;
	}
}
