/*
 * Game-over screen: a large title, then Store and Retry side by side, with More Games and Main
 * Menu below.
 */
using UnityEngine;

public class MenuGameOver : Menu
{
	public override void OnGUI ()
	{
		base.OnGUI();
		//Need larger font to handle extra text
		GUI.skin.button.fontSize = (int)(0.04f * Screen.width);
		GUI.skin.label.fontSize = (int)(0.07f * Screen.width);
		float xSpot = relWidth * 2;
		float ySpot = relHeight * 1;
		Rect r = new Rect(xSpot,ySpot,relWidth*6,relHeight * 1.5f);
		DrawOutline(r,"Game Over!");
		gS.label.normal.textColor = Color.yellow;
		GUI.Label(r, "Game Over!");
		gS.label.normal.textColor = Color.black;
		// Puts the label and button fonts back to the base size before the buttons are drawn.
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		r.x = relWidth * 3;
		r.y = relHeight * 3;
		r.width = buttonWidth;
		r.height = buttonHeight;
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Store");
		if (GUI.Button(r,"Store"))
		{
			Utility.instance.loadStore = true;
			Utility.instance.LoadLevel("MainMenu");
		}	
		
		r.x = relWidth * 5;
		RetryButton(r);
		
		r.x = relWidth * 4;
		// Main Menu goes two spacings down and More Games one spacing back up, between it and the
		// top row; on 1000x600 the rows sit at y 180, 264 and 348.
		r.y += buttonSpacing * 2;
		MainMenuButton(r);
		r.y -= buttonSpacing;
		MoreGamesButton(r);
		DrawFreeGame(new Rect(relWidth *6.5f, relHeight * 3, relWidth * 2, relWidth * 2.05f));
	}
}
