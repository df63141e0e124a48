// Stands in for the Loader scene's Unity UI screens (loading, black, button), which the engine stand-in has no
// UI system for: each draws its screen while its object is active, and the button screen's button does what
// the scene's UI button does.
using System;
using UnityEngine;

public class Panel : MonoBehaviour
{
	public Texture2D image;
	public Action onClick;

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), image);
		if (onClick != null && GUI.Button(new Rect(412, 600, 200, 80), "Continue"))
		{
			onClick();
		}
	}
}
