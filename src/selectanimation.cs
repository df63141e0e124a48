/*
 * Starts the clip named idle on this object's Animation when it starts.
 */
using UnityEngine;

[System.Serializable]
public class selectanimation : MonoBehaviour
{

    public virtual void  Start ()
    {
        GetComponent<Animation>().Play("idle");
    }
    
}
