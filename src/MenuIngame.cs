/*
 * In-game overlay built on Menu. Each GUI pass draws a more-games button, a reload button that
 * restarts the current scene, and an outlined shot counter whose value comes from SetShotsLeft.
 * While the loading screen is active, it stops after the base pass.
 */
using UnityEngine;

public class MenuIngame : Menu
{
    Texture2D reloadTex;

    public int shotsLeft;

    public override void Start()
    {
        base.Start();
        reloadTex = Resources.Load("Reload", typeof(Texture2D)) as Texture2D;
    }

    public override void OnGUI()
    {
        base.OnGUI();

        if(Loading_Manager.instance != null)
        {
            if(Loading_Manager.instance.Loading_Screen.activeSelf)
            {
                return; // don't recalc buttons when loading manager is in use
            }
        }

        Rect buttonRect = new Rect(0,0,buttonWidth,buttonHeight);

        MoreGamesButton(buttonRect);

        buttonRect = new Rect(10,buttonHeight+20,relWidth*0.5f,relWidth*0.5f);

        GUI.DrawTexture(buttonRect,reloadTex);

        if(GUI.Button(buttonRect,""))
        {
            // Raised before reloading so that Utility's level-loaded handler shows an interstitial
            // once the scene is back.
            util.showAdAfterNextLoad = true;
            util.LoadLevel(Application.loadedLevel);
        }

        GUI.skin.label.fontSize = (int)(fontSize*Screen.width);
        OutlinedText(new Rect(relWidth*4,0,relWidth*2,relHeight),"Shots left: " + shotsLeft);
    }

    public void SetShotsLeft(int i)
    {
        shotsLeft = i;
    }

}
