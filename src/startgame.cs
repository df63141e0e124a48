/*
 * Spawns the game and music prefabs only when no object tagged game or music exists. Returning to
 * this scene therefore does not duplicate the persistent objects.
 */
using UnityEngine;

[System.Serializable]
public class startgame : MonoBehaviour
{

    public GameObject game;
    public GameObject music;

    public virtual void  Awake ()
    {
        if(GameObject.FindWithTag("game") == null)
        {
            Instantiate(game, Vector3.zero, Quaternion.identity);
        }
        if(GameObject.FindWithTag("music") == null)
        {
            Instantiate(music, Vector3.zero, Quaternion.identity);
        }
    }

}
