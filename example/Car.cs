// The car game's car script, not this project's: the smallest that will do for the coin run. The car drives
// forward or back from UpDown.input, turns from LeftRight.input, and stops on DisableCarScript, which
// DGameManager sends when the run ends.
using UnityEngine;

public class Car : MonoBehaviour
{
	public UpDown upDown;
	public LeftRight leftRight;
	public float speed = 5;
	public float turnSpeed = 90;

	void Update()
	{
		transform.Rotate(0, leftRight.input * turnSpeed * Time.deltaTime, 0);
		GetComponent<Rigidbody>().velocity = transform.forward * upDown.input * speed;
	}

	void DisableCarScript()
	{
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		enabled = false;
	}
}
