/*
 * Menu-based corner toggle that mutes or restores the AudioSource on its GameObject and swaps the
 * icon to match. It also keeps the screen awake and makes Escape quit on scene 0 or load scene 0
 * elsewhere. The button is skipped during the loading screen or a Utility load.
 */
using UnityEngine;

public class MuteButton : Menu
{
	public Texture2D buttonMute;
	public Texture2D buttonUnmute;

	public bool amazonAppStore;

	private Texture2D tex;
	private bool sound = false;

	public override void Start ()
	{
		base.Start();
		buttonMute = Resources.Load("Sound",typeof(Texture2D)) as Texture2D;
		buttonUnmute = Resources.Load("NoSound",typeof(Texture2D)) as Texture2D;
		tex = buttonMute;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Update ()
	{
	    if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (Application.loadedLevel == 0)
			{
				Application.Quit ();
			}
			else
			{
				Application.LoadLevel(0);
			}
		}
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

		if(!util.loading)
		{

			GUI.DrawTexture(new Rect(Screen.width-relWidth*0.5f-10,10,relWidth*0.5f,relWidth*0.5f),tex);
			// Zero alpha hides the default button, so only the texture drawn beneath it shows.
			GUI.color = new Color(1,1,1,0);
			if(GUI.Button(new Rect(Screen.width-relWidth*0.5f-10,10,relWidth*0.5f,relWidth*0.5f),""))
			{
				sound = !sound;
				if(sound)
				{
					gameObject.GetComponent<AudioSource>().volume = 0;
					tex = buttonUnmute;
				}
				else
				{
					gameObject.GetComponent<AudioSource>().volume = 0.4f;
					tex = buttonMute;
				}
			}
			GUI.color = Color.white;

			GUI.skin = gS;
		}
	}
}
