/*
 * Ball skin store screen that reads the saved credit balance once in Start and drives the shared
 * Selector from its buttons. The arrows cycle the preview, and the action button either unlocks
 * the shown skin or makes it the chosen one. Spending lowers the local balance and writes it back
 * to PlayerPrefs. Main Menu and Play replace this component with the next screen on the same
 * GameObject.
 */
using UnityEngine;

public class MenuSelection : Menu
{
	Texture2D leftButton;
	Texture2D rightButton;

	Selector selector;

	int credits;

	CrossPromoOldGUI crossPromo;

	public override void Start ()
	{
		base.Start();
		
		Time.timeScale = 1;
		
		leftButton = Resources.Load("LeftButton",typeof(Texture2D)) as Texture2D;
		rightButton = Resources.Load("RightButton",typeof(Texture2D)) as Texture2D;

		crossPromo = CrossPromoOldGUI.instance;

		crossPromo.hide = true;

		// Reads the stored balance; a missing key yields 0.
		credits = PlayerPrefs.GetInt("Credits");

		selector = Selector.instance;

		Camera.main.gameObject.GetComponent<SmoothFollow>().SetTarget(1,1,0.5f);
	}
	
	public override void OnGUI ()
	{
		base.OnGUI();

		Selection();
	}

	void Selection()
	{
		Rect r = new Rect(relWidth*1,relHeight*0.25f,relWidth*4,relHeight*1);
		r.x = relWidth*3;
		OutlinedText(r,"Ball Skin Store");
		r.y += r.height*1.25f;
		OutlinedText(r,"Credits: " + credits);

		r.x = relWidth*4;
		r.y = relHeight*7;
		r.width = buttonWidth;
		r.height = buttonHeight;
		OutlinedText(r,selector.CurrentSelectionName());
		
		if(selector.IsCurrentSelectionLocked())
		{
			r.y = relHeight*8;

			string s = selector.CurrentSelectionCost() + "";

			// Disabling the GUI greys out the unlock button and blocks its click while the balance
			// is below the cost. GUI.enabled is reset right after so later controls stay active.
			if(credits < selector.CurrentSelectionCost())
			{
				GUI.enabled = false;
			}

			r.x = relWidth*4;
			GUI.DrawTexture(r,button);

			OutlinedText(r,"Unlock: " + s);

			if(GUI.Button(r,""))
			{
				selector.CurrentSelectionUnlock();
				credits -= selector.CurrentSelectionCost();
				PlayerPrefs.SetInt("Credits",credits);
			}
			GUI.enabled = true;
		}
		else
		{
			r.x = relWidth*4;
			r.y = relHeight*8;

			GUI.DrawTexture(r,button);
			string s;
			// setObject is the index last applied with SetSelection, so when the shown skin is
			// already applied the button reads Selected and is disabled.
			if(selector.setObject == selector.currentSelection)
			{
				s = "Selected";
				GUI.enabled = false;
			}
			else
			{
				s = "Select";
			}

			DrawOutline(r,s);
			if(GUI.Button(r,s))
			{
				selector.SetSelection();
			}
			GUI.enabled = true;
		}

		r = new Rect(relWidth*1,relHeight*5,relWidth*0.75f,relWidth*0.75f);

		GUI.DrawTexture(r,leftButton);
		if(GUI.Button(r,""))
		{
			selector.Switch(-1);
		}
		
		r.x = relWidth*8;
		GUI.DrawTexture(r,rightButton);
		if(GUI.Button(r,""))
		{
			selector.Switch(1);
		}

		r.x = 0;
		r.y=(int)(relHeight*8.5f);
		r.width = buttonWidth;
		r.height = buttonHeight;
		GUI.DrawTexture(r,button);
		DrawOutline(r,"Main Menu");
		if(GUI.Button(r,"Main Menu"))
		{
			Destroy(this);
			gameObject.AddComponent<MenuMain>();
		}

		r.x = relWidth*8;
		GUI.DrawTexture(r,button);
		DrawOutline(r,"Play");
		if(GUI.Button(r,"Play"))
		{
            Destroy(this);
            gameObject.AddComponent<MenuLevelSelection>();
		}
	}
}
