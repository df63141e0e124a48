/*
 * Base for the immediate-mode menus. Start loads the shared skin and textures, makes sure one
 * persistent music object exists, and takes the Utility and the amazon flag from it. OnGUI
 * recomputes the layout units from the current screen size. Subclasses call base.OnGUI first, then
 * place their buttons in multiples of relWidth and relHeight. Navigation buttons destroy this
 * component before loading a scene or adding the next menu component to the same GameObject.
 */
using UnityEngine;

public abstract class Menu : MonoBehaviour
{
	public Utility util;
	public GameObject musicP;
	
	public GUISkin gS;
	
	public Texture2D googlePlayImage;
	public string playStoreLink;
	
	public Texture2D logo;
	public Texture2D gameIcon;
	public string gameLink;
	public Texture2D button;
	
	public bool amazon;
	
	public float fontSize;
	public int relWidth;
	public int relHeight;
	public float buttonWidth;
	public float buttonHeight;
	public float buttonSpacing;

	public virtual void Start()
	{
		gS = Resources.Load("TP", typeof(GUISkin)) as GUISkin;
		googlePlayImage = Resources.Load ("ButtonGPlay", typeof(Texture2D)) as Texture2D;
		logo = Resources.Load ("Logo", typeof(Texture2D)) as Texture2D;
		button = Resources.Load ("Button", typeof(Texture2D)) as Texture2D;
		playStoreLink = "https://play.google.com/store/apps/details?id=com.ZalneTor.MiniGolfRetro";

		// Looks for the clone that this branch creates; DontDestroyOnLoad keeps it across scenes,
		// so later menus reuse it instead of spawning another.
		GameObject music = GameObject.Find ("Music(Clone)");
		if (music == null) 
		{
			musicP = Resources.Load("Music", typeof(GameObject)) as GameObject;
			music = Instantiate (musicP, Vector3.zero, Quaternion.identity) as GameObject;
			DontDestroyOnLoad(music);
		}
		util = music.GetComponent<Utility> ();

		// Integer range gives 1 to 3; the same number picks the link and names the icon resource.
		int gameNo = Random.Range (1, 4); 
		switch (gameNo)
		{
		case 1:
			gameLink = "market://details?id=com.ZalneTor.KeepRollingIslands";
			break;
		case 2:
			gameLink="market://details?id=com.ZalneTor.RCCarParking2";
			break;
		case 3:
			gameLink = "market://details?id=com.ZalneTor.buggystunts";
			break;
		}
		
		gameIcon = Resources.Load (gameNo+"", typeof(Texture2D)) as Texture2D;
		
		amazon = GameObject.Find("Music(Clone)").GetComponent<MuteButton>().amazonAppStore;
		
		this.fontSize = 0.0225f;
		
	}

	public virtual void OnGUI ()
	{
		GUI.skin = gS;
		GUI.skin.button.fontSize = (int)(fontSize * Screen.width);
		GUI.skin.label.fontSize = (int)(fontSize * Screen.width);
		// On 1000x600 this gives relWidth 100, relHeight 60, buttons of 200x72, spacing of 84 and
		// fonts of 22 px.
		relWidth =(int) (Screen.width * 0.1f); 
		relHeight = (int)(Screen.height * 0.1f);
		buttonWidth = relWidth * 2;
		buttonHeight = relWidth * 0.72f;
		buttonSpacing = relHeight * 1.4f;	
	}
	
	public void DrawOutline(Rect r, string text)
	{
		// Four copies of the label, each offset by one pixel in the current skin colour, form an
		// outline; r is a copy, so the caller's rect is unchanged.
		int offset = 1;
		r.x -= offset;
		GUI.Label(r,text);
		r.x += 2 * offset;
		GUI.Label(r,text);
		r.x -= offset;
		r.y -= offset;
		GUI.Label(r,text);
		r.y+= 2 * offset;
		GUI.Label(r,text);
	}

	public void DrawFreeGame(Rect r)
	{
	}
	
	public void MoreGamesButton(Rect r)
	{
		// Hidden when amazon is set, when no loading manager exists, or while its loading screen
		// is active.
		if (!amazon && Loading_Manager.instance != null && !Loading_Manager.instance.Loading_Screen.activeSelf)
		{
			GUI.DrawTexture (r, button);
			DrawOutline(r,"More Games");
			if (GUI.Button (r, "More Games"))
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Bit+of+Game");
			}
		}
	}
	
	public void PlayStoreButton(Rect r)
	{
		GUI.DrawTexture(r, googlePlayImage);
		
		if (GUI.Button(r, string.Empty))
		{
			Application.OpenURL (playStoreLink);
		}
	}
	
	public void MainMenuButton(Rect r)
	{
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Main Menu");
		if (GUI.Button(r, "Main Menu")) 
		{
			// Destroy takes effect at the end of the frame, so this menu stops drawing once the
			// level load has been started.
			Destroy(this);
			Utility.instance.LoadLevel("MainMenu");
		}
	}
	
	public void RetryButton(Rect r)
	{
		GUI.DrawTexture(r, button);	
		DrawOutline(r,"Retry");
		if (GUI.Button(r,"Retry") )
		{
			Destroy(this);
			Utility.instance.LoadLevel(Application.loadedLevel);
		}
	}
	
	public void PlayButton(Rect r)
	{
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Play");
		if (GUI.Button(r, "Play"))
		{
			Destroy(this);
			this.gameObject.AddComponent<MenuLevelSelection>();
		}
	}
	
	public void QuitButton(Rect r)
	{
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Quit");
		if (GUI.Button(r, "Quit"))
		{
			Application.Quit();
		}
	}
	
	public void BackButton(Rect r)
	{
		GUI.DrawTexture(r, button);
		DrawOutline(r,"Back");
		if (GUI.Button(r, "Back"))
		{
			Destroy(this);
			this.gameObject.AddComponent<MenuMain>();
		}
	}
	
	public void OutlinedText(Rect r, string text)
	{
		DrawOutline( r, text );
		Color textColor = GUI.skin.label.normal.textColor; 
		GUI.skin.label.normal.textColor = Color.white; 
		GUI.Label( r, text ); 
		GUI.skin.label.normal.textColor = textColor; 
	}
}
