using UnityEngine;

[System.Serializable]
public class jumper : MonoBehaviour {
    
    public float jumpPower;
 
    public virtual void  OnTriggerEnter ( Collider col  )
    {
        Vector3 jump = new Vector3(0, 1,0);
        col.GetComponent<Rigidbody>().AddForce(jump*jumpPower, ForceMode.Impulse);
    }

}
