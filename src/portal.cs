/*
 * Teleports a body entering this trigger to a randomly picked object tagged portalexit. It is
 * placed 0.2 units above that exit and launched along the exit's forward direction with
 * portalSpeed.
 */
using UnityEngine;

[System.Serializable]
public class portal : MonoBehaviour
{

	public float portalSpeed;

	public virtual void  OnTriggerEnter ( Collider col  )
	{
		var ball = col.GetComponent<Rigidbody>();
		GameObject[] portalexits = GameObject.FindGameObjectsWithTag("portalexit");
		if(portalexits.Length > 0)
		{
			var number = Random.Range(0, portalexits.Length);
			var newPos = portalexits[number].transform.position;
			var portalDir = portalexits[number].transform.forward;
			// Clearing velocity first means only the exit impulse sets the new motion.
			ball.velocity = Vector3.zero;
			col.transform.position = (newPos + new Vector3(0, 0.2f, 0));
			ball.AddForce(portalDir*portalSpeed, ForceMode.Impulse);
		}
	}
    
}
