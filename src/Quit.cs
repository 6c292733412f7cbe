/*
 * Ends the application on any frame where Escape is held down.
 */
using System;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
{
	public virtual  void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			// Unity ignores this call while playing inside the editor.
			Application.Quit();
		}
	}
}
