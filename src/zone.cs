/*
 * While a body stays in this trigger, pushes it each physics step along the hidden indicator's
 * forward direction, scaled by windPower.
 */
using UnityEngine;

[System.Serializable]
public class zone : MonoBehaviour {
	public GameObject windIndicator;
	public float windPower;
	
	public void Start () {
		windIndicator.GetComponent<Renderer>().enabled = false;
	}
	
	public void OnTriggerStay (Collider col) {
		var pusher = windIndicator.transform.forward;
		col.GetComponent<Rigidbody>().AddForce(pusher * windPower,ForceMode.Force);
	}
}
