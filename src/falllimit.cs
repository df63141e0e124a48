using UnityEngine;

[System.Serializable]
public class falllimit : MonoBehaviour
{

    public Vector3 xPlus;
    public Vector3 xMinus;
    public Vector3 zPlus;
    public Vector3 zMinus;
    [System.NonSerialized]
    public static float fallLimit;
    public bool drawGizmos;

    public virtual void  Update ()
    {
        // Read every frame, so moving this object moves the limit at runtime.
        fallLimit = transform.position.y;
    }
    
    public virtual void  OnDrawGizmos ()
    {
        Gizmos.color = Color.red;
        xPlus = transform.position;
        xPlus.x = xPlus.x + 1000;
        xMinus = transform.position;
        xMinus.x = xMinus.x - 1000;
        zPlus = transform.position;
        zPlus.z = zPlus.z + 1000;
        zMinus = transform.position;
        zMinus.z = zMinus.z - 1000;
        if(drawGizmos)
        {
            Gizmos.DrawLine(xMinus, xPlus);
            Gizmos.DrawLine(zMinus, zPlus);
 
            Gizmos.DrawSphere(transform.position, 0.5f);
        }
    }

}
