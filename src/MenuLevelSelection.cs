/*
 * Draws one page of the level-select screen on the Menu base's layout. A level is a live button
 * when it is level 1 or no higher than the saved "level" value plus one, and clicking it loads
 * scene level+1; the other levels are drawn disabled. The arrows page through the levels, wrapping
 * at either end. Store and Main Menu replace this component with MenuSelection or MenuMain on the
 * same object.
 */
using UnityEngine;

public class MenuLevelSelection : Menu
{
	public Texture2D lockedLevel;
	public Texture2D level;
	
	public Texture2D leftButton;
	public Texture2D rightButton;

	public int iL = 0;
	public int levelsPerPage = 10;

	/// <summary>
	/// Must match the number of level scenes registered (50 in Scenes.Build); the page count and
	/// the end of the last page derive from it.
	/// </summary>
	private int levels = 50;

	public override void Start ()
	{
		base.Start();
		lockedLevel = Resources.Load("LockedLevel",typeof(Texture2D)) as Texture2D;
		level = Resources.Load("Level",typeof(Texture2D)) as Texture2D;

		leftButton = Resources.Load("LeftButton",typeof(Texture2D)) as Texture2D;
		rightButton = Resources.Load("RightButton",typeof(Texture2D)) as Texture2D;

		CrossPromoOldGUI.instance.hide = true;

		iL = 0;
	}

	public override void OnGUI ()
	{	
		base.OnGUI();
		
		if(Loading_Manager.instance != null)
		{
			if(Loading_Manager.instance.Loading_Screen.activeSelf)
			{
				return; // don't recalc buttons when loading manager is in use
			}
		}
		
		GUI.skin.label.fontSize = (int)(0.045f*Screen.width);
		float x = (int)(relWidth*2.85f);
		float y = relHeight;
		int currentLevel = PlayerPrefs.GetInt("level");
		// A saved 3 opens levels 1..4. With nothing saved, GetInt gives 0, so only level 1 is
		// open.
		currentLevel++;

		OutlinedText(new Rect(relWidth*3,relHeight*0.05f,relWidth*4f,relHeight*0.75f),"Levels " + (iL*levelsPerPage+1) + " - " + (iL*levelsPerPage+levelsPerPage));
		Rect r = new Rect(x,y,relWidth,relWidth);
		GUI.skin.button.fontSize = (int)(0.045f*Screen.width);

		// Exclusive end of the page: page 0 gives 1..10, and page 4 gives 41..50 (end 51, exactly
		// levels+1). A partial last page would be cut at levels.
		int end = ((iL*levelsPerPage+1+levelsPerPage) > levels ? (levels+1) : (iL*levelsPerPage+1+levelsPerPage));
        int start = iL*levelsPerPage+1;
		for(int i = start; i < end; i++)
		{

			if(i == 1 || currentLevel >= i)
			{
				GUI.DrawTexture(r,level);
                DrawOutline(r,i+"");

                
				if(GUI.Button(r,i + ""))
				{
					// The scene index is level+1, because scene 0 is the Loader and scene 1 the
					// main menu.
					Loading_Manager.instance.Load_Level(i+1,0.25f,"",true);
				}
			}
			else
			{
				GUI.DrawTexture(r,lockedLevel);
				GUI.enabled = false;
                DrawOutline(r,i+"");
				GUI.Button(r,i + "");
				GUI.enabled = true;
			}

			// x starts at 2.85 relWidth, steps 1.1 and wraps once it reaches 7. That gives about
			// four buttons a row (2.85, 3.95, 5.05, 6.15), with rows two relHeight apart.
			r.x += (int)(relWidth*1.1f);
            if(r.x >= relWidth*7)
            {
                r.x = (int)(relWidth*2.85f);
                r.y += relHeight*2;
            }
		}

		
		GUI.skin.label.fontSize = (int)(fontSize*Screen.width);
		GUI.skin.button.fontSize = (int)(fontSize*Screen.width);

		r = new Rect(relWidth,relHeight*3.5f,relWidth,relWidth);
		// The paging arrows show only when the levels fill more than one page.
		if(levels > levelsPerPage)
		{
			if(GUI.Button(r,leftButton))
			{
				Switch(-1);
			}
			r.x = relWidth*8;
			if(GUI.Button(r,rightButton))
			{
				Switch(1);
			}
		}

		r.x = relWidth*3;
		r.y = relHeight*7.3f;
		r.width = buttonWidth;
		r.height = buttonHeight;
		GUI.DrawTexture(r,button);
		DrawOutline(r,"Store");
		if(GUI.Button(r,"Store"))
		{
			Destroy(this);
			gameObject.AddComponent<MenuSelection>();
		}

		r.x += relWidth*2;

		GUI.DrawTexture(r,button);
		DrawOutline(r,"Main Menu");
		if(GUI.Button(r,"Main Menu"))
		{
			Destroy(this);
			gameObject.AddComponent<MenuMain>();
		}
	}

	void Switch(int i)
	{
		// Wraps around: 50 levels at 10 per page make 5 pages, so -1 from page 0 goes to page 4,
		// and +1 from page 4 goes back to page 0.
		iL += i;
        if(iL < 0)
        {
            iL = Mathf.CeilToInt((float)levels/levelsPerPage) - 1;
        }
        else if(iL >= Mathf.CeilToInt((float)levels/levelsPerPage))
        {
            iL = 0;
        }
	}
}
