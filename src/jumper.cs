/*
 * Any body entering this trigger gets one upward impulse of size jumpPower per entry.
 */
using UnityEngine;

[System.Serializable]
public class jumper : MonoBehaviour {
    
    public float jumpPower;
 
    public virtual void  OnTriggerEnter ( Collider col  )
    {
        Vector3 jump = Vector3.up;
        col.GetComponent<Rigidbody>().AddForce(jump*jumpPower, ForceMode.Impulse);
    }

}
