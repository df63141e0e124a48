/*
 * Keeps this object alive across scene loads, as the scoreboard object does.
 */
using UnityEngine;

[System.Serializable]
public class musicscript : MonoBehaviour
{

    public virtual void  Awake ()
    {
        DontDestroyOnLoad(this);
    }
    
}
