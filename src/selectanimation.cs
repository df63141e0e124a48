using UnityEngine;

[System.Serializable]
public class selectanimation : MonoBehaviour
{

    public virtual void  Start ()
    {
        ((Animation)(GetComponent(typeof(Animation)))).Play("idle");
    }
    
}
