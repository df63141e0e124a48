/*
 * Shows the control images over a paused game and resumes play when Start is pressed.
 */
using UnityEngine;

public class MenuControls : Menu
{
	public Texture2D credit;
	public Texture2D left;
	public Texture2D right;

	public override void Start()
	{
		base.Start();
		// With timeScale at 0, Time.deltaTime is 0, so the round timer stops and LeftRight ignores
		// touches.
		Time.timeScale = 0;

	}
	void Update()
	{

	}


	void OnGUI()
	{
		base.OnGUI ();
		
		Rect r = new Rect(relWidth * 4, relHeight * 1.1f, relWidth * 2, relHeight);
		GUI.DrawTexture(r,button);
		DrawOutline (r, "Controls: " );
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(r, "Controls:" );
		GUI.skin.label.normal.textColor = Color.black;
		
		r = new Rect(relWidth, relHeight*3, relWidth * 4, relWidth*4);

		GUI.DrawTexture(r, left);
		r.x = relWidth * 5;
		GUI.DrawTexture(r, right);

		r = new Rect(relWidth * 4, relHeight*8, buttonWidth, buttonHeight);
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Start");
		if (GUI.Button(r, "Start"))
		{
			
			// Restores normal time before removing this menu.
			Time.timeScale = 1;
			Destroy(this);
		}
		
	}
}
