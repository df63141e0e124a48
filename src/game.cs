/*
 * Keeps the scoreboard and menu flow alive across scene loads: main menu, in-hole score card, and
 * final total. Scene index doubles as hole number, with scene 0 as the main menu, so curentHole is
 * passed straight to LoadLevel. Update works out the current hole's score against par and stores
 * it once the ball is in the hole. OnGUI reads those arrays to draw the card and sum the game
 * total. Menu state lives in the static menu field, compared against the three menu values.
 */
using UnityEngine;

[System.Serializable]
public class game : MonoBehaviour
{

    [System.NonSerialized]
    public static int noOfHits;
    [System.NonSerialized]
    public static bool isInHole;
    [System.NonSerialized]
    public static int menu;
    public static int gameMenu = 1;
    public static int scoreMenu = 2;
    [System.NonSerialized]
    public static int mainMenu;
    public int noOfHoles;
    /// <summary>
    /// Par per hole, indexed from 1 by hole number. Index 0 is not read here, so each per-hole
    /// array needs noOfHoles plus one entries.
    /// </summary>
    public int[] holes;
    public int[] holesHits;
    public int[] holesTotal;
    public int curentHole;
    public int holeTotalScore;
    public int totalGameScore;
    public float normalSW;
    public float normalSH;
    public GUISkin minigolfSkin;
    public Texture2D mainMenuBack;
    public Texture2D scores9;
    public Texture2D parHits;
    public Texture2D holeTotal;
    public Texture2D totalScoreTex;

    public virtual void  Awake ()
    {
         // Keeps this object, and with it the score arrays, alive when scenes are loaded.
         DontDestroyOnLoad(this);
        curentHole = 1;
    }

    public virtual void  OnGUI ()
    {
        GUI.skin = minigolfSkin;
        // Layout coordinates are in a reference space of normalSW by normalSH, stretched to the
        // actual screen.
        GUI.matrix = Matrix4x4.Scale (new Vector3(Screen.width/normalSW, Screen.height/normalSH, 1));

        if(menu == mainMenu)
        {
            GUI.DrawTexture(new Rect(0, 0, normalSW, normalSH), mainMenuBack);
            // Loads the current hole's scene and locks and hides the cursor for aiming.
            if(GUI.Button(new Rect(275, 600, 473, 63),string.Empty,"startgame"))
            {
                Application.LoadLevel(curentHole);
                Cursor.lockState = CursorLockMode.Locked;
				Cursor.visible = false;
                menu = gameMenu;
            }
        }
        if(menu == scoreMenu)
        {
            // Centered using a fixed 1024 by 768 layout.
            GUI.DrawTexture(new Rect((1024-totalScoreTex.width)/2, (768-totalScoreTex.height)/2, totalScoreTex.width, totalScoreTex.height), totalScoreTex);
            GUI.Label(new Rect(480, 397, 60, 30), string.Empty + totalGameScore, "gametotal");

            if(GUI.Button(new Rect(395, 460, 236, 35), string.Empty, "mainmenu"))
            {
                // Returns to scene 0 with every running counter reset, so a new game starts at
                // hole 1.
                Application.LoadLevel(0);
				Cursor.lockState = CursorLockMode.None; 
	            Cursor.visible = true;
	            menu = mainMenu;
	            GolfGameManager.isInHole = false;
	            curentHole = 1;
	            GolfGameManager.noOfHits = 0;
	            holeTotalScore = 0;
	            totalGameScore = 0;
	        }
        }
        // Bottom-left shows par and hits; bottom-right shows the hole number and the score against
        // par.
        if(menu == gameMenu && !GolfGameManager.isInHole)
        {
            GUI.DrawTexture(new Rect(0, 768-parHits.height, parHits.width, parHits.height), parHits);
            GUI.DrawTexture(new Rect(1024-holeTotal.width, 768-holeTotal.height, holeTotal.width, holeTotal.height), holeTotal);
            GUI.Label(new Rect(85, 700, 40, 30), string.Empty + holes[curentHole],"score");
            GUI.Label(new Rect(85, 731, 40, 30), string.Empty + GolfGameManager.noOfHits,"score");

            GUI.Label(new Rect(898, 700, 40, 30), string.Empty + curentHole,"score");
            GUI.Label(new Rect(898, 731, 40, 30), string.Empty + holeTotalScore,"score");
        }
        if(GolfGameManager.isInHole && menu == gameMenu)
        {
            // Cleared on every GUI call because the loop below rebuilds the total from scratch.
            totalGameScore = 0;
            Cursor.lockState = CursorLockMode.None; 
	        Cursor.visible = true;
            //now draw score box
            GUI.DrawTexture(new Rect((1024-scores9.width)/2, 100, scores9.width, scores9.height), scores9);
            // Score card columns are 64 pixels apart starting at x 235, one per hole up to nine. A
            // hole's column appears once curentHole has reached it.
            if(curentHole > 0)
            {
                GUI.Label(new Rect(235, 202, 40, 30), string.Empty + holes[1],"par");
                GUI.Label(new Rect(235, 251, 40, 30), string.Empty + holesHits[1],"hits");
                GUI.Label(new Rect(235, 300, 40, 30), string.Empty + holesTotal[1],"total");
            }
            if(curentHole > 1)
            {
                GUI.Label(new Rect(299, 202, 40, 30), string.Empty + holes[2],"par");
                GUI.Label(new Rect(299, 251, 40, 30), string.Empty + holesHits[2],"hits");
                GUI.Label(new Rect(299, 300, 40, 30), string.Empty + holesTotal[2],"total");
            }
            if(curentHole > 2)
            {
                GUI.Label(new Rect(363, 202, 40, 30), string.Empty + holes[3],"par");
                GUI.Label(new Rect(363, 251, 40, 30), string.Empty + holesHits[3],"hits");
                GUI.Label(new Rect(363, 300, 40, 30), string.Empty + holesTotal[3],"total");
            }
            if(curentHole > 3)
            {
                GUI.Label(new Rect(427, 202, 40, 30), string.Empty + holes[4],"par");
                GUI.Label(new Rect(427, 251, 40, 30), string.Empty + holesHits[4],"hits");
                GUI.Label(new Rect(427, 300, 40, 30), string.Empty + holesTotal[4],"total");
            }
            if(curentHole > 4)
            {
                GUI.Label(new Rect(491, 202, 40, 30), string.Empty + holes[5],"par");
                GUI.Label(new Rect(491, 251, 40, 30), string.Empty + holesHits[5],"hits");
                GUI.Label(new Rect(491, 300, 40, 30), string.Empty + holesTotal[5],"total");
            }
            if(curentHole > 5)
            {
                GUI.Label(new Rect(555, 202, 40, 30), string.Empty + holes[6],"par");
                GUI.Label(new Rect(555, 251, 40, 30), string.Empty + holesHits[6],"hits");
                GUI.Label(new Rect(555, 300, 40, 30), string.Empty + holesTotal[6],"total");
            }
            if(curentHole > 6)
            {
                GUI.Label(new Rect(619, 202, 40, 30), string.Empty + holes[7],"par");
                GUI.Label(new Rect(619, 251, 40, 30), string.Empty + holesHits[7],"hits");
                GUI.Label(new Rect(619, 300, 40, 30), string.Empty + holesTotal[7],"total");
            }
            if(curentHole > 7)
            {
                GUI.Label(new Rect(683, 202, 40, 30), string.Empty + holes[8],"par");
                GUI.Label(new Rect(683, 251, 40, 30), string.Empty + holesHits[8],"hits");
                GUI.Label(new Rect(683, 300, 40, 30), string.Empty + holesTotal[8],"total");
            }
            if(curentHole > 8)
            {
                GUI.Label(new Rect(747, 202, 40, 30), string.Empty + holes[9],"par");
                GUI.Label(new Rect(747, 251, 40, 30), string.Empty + holesHits[9],"hits");
                GUI.Label(new Rect(747, 300, 40, 30), string.Empty + holesTotal[9],"total");
            }
            // Sums the per-hole totals; for example, +1, -1 and +2 over three holes give +2.
            for(var i= 1; i <= curentHole; i++)
            {
                totalGameScore += holesTotal[i];
            }
            GUI.Label(new Rect(812, 300, 60, 30), string.Empty + totalGameScore, "gametotal");
            // Before the last hole, the card offers main menu or next hole.
            if(curentHole < noOfHoles)
            {
                if(GUI.Button(new Rect(130, 370, 236, 35), string.Empty, "mainmenu"))
                {
                    Application.LoadLevel(0);
					Cursor.lockState = CursorLockMode.None; 
	                Cursor.visible = true;
	                menu = mainMenu;
	                GolfGameManager.isInHole = false;
	                curentHole = 1;
	                GolfGameManager.noOfHits = 0;
	                holeTotalScore = 0;
	                totalGameScore = 0;
                }
                if(GUI.Button(new Rect(690, 370, 205, 34), string.Empty, "nexthole"))
                {
                    if(curentHole < noOfHoles)
                    {
                        // Advances the hole and loads the scene with the same index, resetting the
                        // per-hole hit count.
                        curentHole++;   
                    }
                        Cursor.lockState = CursorLockMode.Locked;
				        Cursor.visible = false;
                        Application.LoadLevel(curentHole);
                        GolfGameManager.isInHole = false;
                        GolfGameManager.noOfHits = 0;
                        holeTotalScore = 0;
                }
            }
            // On the last hole only the finish button appears, leading to the final total screen.
            if(curentHole == noOfHoles)
            {
                if(GUI.Button(new Rect(445, 370, 135, 35), string.Empty, "finish"))
                {
                    menu = scoreMenu;
                }
            }
        }
    }
    
    public virtual void  Update ()
    {
        // Score against par: 5 hits on a par 3 gives +2, and 2 hits gives -1.
        holeTotalScore = GolfGameManager.noOfHits - holes[curentHole];
        // Stored only while the ball is in the hole, so the card keeps the finished hole's final
        // numbers.
        if(GolfGameManager.isInHole)
        {
            holesTotal[curentHole] = holeTotalScore;
            holesHits[curentHole] = GolfGameManager.noOfHits;
        }
        // Escape quits the application from any screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

}
