/*
 * While a body stays in this trigger, it is pushed each physics step along the trigger's forward
 * direction with strength boosterPower.
 */
using UnityEngine;

[System.Serializable]
public class booster : MonoBehaviour
{

    public float boosterPower;

    public virtual void  OnTriggerStay ( Collider col  )
    {
        Vector3 boost = transform.forward;
        col.GetComponent<Rigidbody>().AddForce(boost.normalized*boosterPower, ForceMode.Acceleration);
    }
    
}
