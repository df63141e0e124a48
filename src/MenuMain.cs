/*
 * Main menu screen that switches between a title view and a credits view on the showCredit flag,
 * hiding the cross-promo panel while credits are up. Start resets time scale and points the camera
 * at its first target. When Utility's loadStore flag is set, Start clears it and swaps this
 * component for the store screen. The Store button makes the same swap, since screens are changed
 * by destroying this component and adding the next one to the same GameObject.
 */
using UnityEngine;

public class MenuMain : Menu
{
	bool showCredit = false;
	
	Texture2D credit;

	CrossPromoOldGUI crossPromo;

	public override void Start ()
	{
		base.Start();
		
		// Restores normal time, since Utility sets it to zero while an interstitial is pending.
		Time.timeScale = 1;
		
		credit = Resources.Load("Credit",typeof(Texture2D)) as Texture2D;
		
		crossPromo = CrossPromoOldGUI.instance;

		crossPromo.hide = false;

		// Target index 0 at distance 20 and height 3; if the camera had no target yet, it snaps
		// there instead of easing.
		Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget(0,20,3);

		if(util.loadStore)
		{
			util.loadStore = false;
			// The flag is cleared first so the next start of this menu stays on the title view.
			Destroy(this);
			gameObject.AddComponent<MenuSelection>();
		}
	}
	
	public override void OnGUI ()
	{
		base.OnGUI();
		
		if(!showCredit)
		{
			GUI.DrawTexture(new Rect(relWidth*2,relHeight*0.5f,relWidth*6,relWidth*1.63f),logo);
			
			GUI.skin.label.fontSize = (int)(0.022f*Screen.width);
			GUI.skin.button.fontSize = (int)(0.022f*Screen.width);
			
			Rect r = new Rect(Screen.width-buttonWidth/2,Screen.height - buttonHeight/2,buttonWidth/2,buttonHeight/2);
			
			GUI.DrawTexture(r,button);
			DrawOutline(r,"Credit");
			if(GUI.Button(r,"Credit"))
			{
				showCredit = true;
				crossPromo.hide = true;
			}
			
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.label.fontSize = (int)(fontSize*Screen.width);
			GUI.skin.button.fontSize = (int)(fontSize*Screen.width);

			float x = relWidth*3;
			float y = relHeight*4;
			
			Rect menuButton = new Rect(x,y,buttonWidth,buttonHeight);
			
			PlayButton(menuButton);
			
			menuButton.y += buttonSpacing;
			
			GUI.DrawTexture(menuButton,button);
			DrawOutline(menuButton,"Store");
			
			if(GUI.Button(menuButton,"Store"))
			{
				Destroy(this);
				gameObject.AddComponent<MenuSelection>();
			}
			
			menuButton.y += buttonSpacing;
					
			MoreGamesButton(menuButton);
			
			menuButton.y += buttonSpacing;
			
			QuitButton(menuButton);
            DrawFreeGame(new Rect(relWidth*0.5f,relHeight*4.5f,relWidth*2,relWidth*2.05f));
		}
		else
		{
			Rect r = new Rect(relWidth*2,relHeight*1.1f,relWidth*6,relHeight);
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			DrawOutline(r,"Music by:");
			GUI.skin.label.normal.textColor = Color.white;
			GUI.Label(r,"Music by:");
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			r = new Rect(relWidth*2.25f,relHeight*2.5f,buttonWidth*2.75f,buttonHeight*2);
			// The credit buttons use a larger font; the previous label size is saved here and
			// restored to both the label and button skins after them.
			int savedFontSize = GUI.skin.label.fontSize;
			GUI.skin.label.fontSize = (int)(0.025f*Screen.width);
			GUI.skin.button.fontSize = (int)(0.025f*Screen.width);
			GUI.DrawTexture(r,button);
			DrawOutline(r,"Jingle Bells - Kevin MacLeod\nwww.incompetech.com");
			if(GUI.Button(r, "Jingle Bells - Kevin MacLeod\nwww.incompetech.com"))
			{
                Application.OpenURL("http://incompetech.com");
			}
			r = new Rect(relWidth*2.25f,relHeight*5,buttonWidth*2.75f,buttonHeight*2);
			GUI.DrawTexture(r,button);
			DrawOutline(r,"Licensed under Creative Commons: \nBy Attribution 3.0");
			if(GUI.Button(r,"Licensed under Creative Commons: \nBy Attribution 3.0"))
			{
                Application.OpenURL("http://creativecommons.org/licenses/by/3.0/");
			}

			GUI.skin.label.fontSize = savedFontSize;
			GUI.skin.button.fontSize = savedFontSize;

			r = new Rect(relWidth*4,relHeight*8,buttonWidth,buttonHeight);
			GUI.DrawTexture(r,button);
			DrawOutline(r,"Back");
			if(GUI.Button(r,"Back"))
			{
				showCredit = false;
				crossPromo.hide = false;
			}

		}
	}
}
