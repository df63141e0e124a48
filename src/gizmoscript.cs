/*
 * Draws an editor icon at this object's position, using the file named in gizmoname.
 */
using UnityEngine;

[System.Serializable]
public class gizmoscript : MonoBehaviour
{

    public string gizmoname;
    
    public virtual void  OnDrawGizmos ()
    {
        Gizmos.DrawIcon(transform.position, gizmoname);
    }
    
}
