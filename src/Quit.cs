using System;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
{
	public Quit()
	{
	}
	
	public virtual  void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			// Has no effect in the Editor; only built players exit.
			Application.Quit();
		}
	}
	
	public virtual  void Main()
	{
	}
}
