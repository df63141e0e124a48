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
            Instantiate(game, new Vector3(0,0,0), Quaternion.identity);
        }
        if(GameObject.FindWithTag("music") == null)
        {
            Instantiate(music, new Vector3(0,0,0), Quaternion.identity);
        }
    }

}
