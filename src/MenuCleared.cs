/*
 * End-of-level screen that shows the credits earned and a title. It then offers Store, Next Level
 * and Main Menu, or only Store and Main Menu after the last level.
 */
using UnityEngine;

public class MenuCleared : Menu {
	
	public override void OnGUI ()
	{
		base.OnGUI ();
		string endString;
		
		float xSpot = relWidth * 4;
		float ySpot = relHeight * 2.5f;
		Rect r = new Rect(xSpot,ySpot,buttonWidth,buttonHeight);
		// Build index minus one is the level number shown: index 3 shows +200 Credits and Cleared
		// Level 2.
		OutlinedText(r,"+" +  (Application.loadedLevel - 1) * 100 + " Credits");
		r.y = relHeight * 4;
		// Next level
		if (Application.loadedLevel < Application.levelCount - 1)
		{
			// This branch runs only while another scene index follows this one.
			r.x = relWidth * 3;
			GUI.DrawTexture(r, button);
			DrawOutline(r,"Store");
			if (GUI.Button(r,"Store"))
			{
				// Sets the flag on the persistent Utility before loading the main menu.
				Utility.instance.loadStore = true;
				Utility.instance.LoadLevel("MainMenu");
			}	
			
			r.x += r.width;
			GUI.DrawTexture(r, button);	
			DrawOutline(r,"Next Level");
			if (GUI.Button(r,"Next Level"))
			{
				Destroy(this);		
				Loading_Manager.instance.Load_Level(Application.loadedLevel + 1, 0.25f, string.Empty, true);
			}
			
			r.x = relWidth * 4;
			r.y += buttonSpacing;
			MainMenuButton(r);
			
			endString = "Cleared Level " + (Application.loadedLevel - 1);
		
		}
		
		// No next level, finish
		else
		{
			GUI.DrawTexture(r, button);
			DrawOutline(r,"Store");
			if (GUI.Button(r,"Store"))
			{
				Utility.instance.loadStore = true;
				Utility.instance.LoadLevel("MainMenu");
			}	
			r.y += buttonSpacing;
			MainMenuButton(r);
			endString = "Cleared All Levels";
		}
		
		GUI.skin.label.fontSize = (int)(0.05f * Screen.width);
		DrawOutline (new Rect(relWidth * 1.5f, relHeight, relWidth * 7, relHeight * 1.5f), endString );
		// Colours the skin asset itself, then sets it back to black rather than to its earlier
		// value.
		gS.label.normal.textColor = Color.yellow;
		GUI.Label(new Rect(relWidth * 1.5f, relHeight, relWidth * 7, relHeight * 1.5f), endString );
		gS.label.normal.textColor = Color.black;
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		r.y += buttonSpacing;
		MoreGamesButton (r);
		DrawFreeGame(new Rect(relWidth *6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));
	}
}
