/*
 * On start, sets the shared menu value to this class's gameMenu, 2, which ballControl checks
 * before allowing shots.
 */
using UnityEngine;

[System.Serializable]
public class testhole : MonoBehaviour
{

    [System.NonSerialized]
    public static bool isInHole;
    [System.NonSerialized]
    public static int menu;
    public static int gameMenu = 2;

    public virtual void  Start ()
    {
        menu = gameMenu;
    }
    
}
