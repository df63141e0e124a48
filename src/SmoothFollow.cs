using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow C#")]

public class SmoothFollow : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	// Intermediate targets if target is changed
	public Transform[] targets;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	// How much we 
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Update is called once per frame
	void  LateUpdate (){
		// Early out if we don't have a target
		if (!target)
		{
			return;
		}
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}

	public void InstantLookAt(Transform t)
	{
		target = t;
		//Keep refence to old values
		float tempHeightDamping = heightDamping;
		float tempRotationDamping = rotationDamping;

		//Temporarily set the damping high, so that the camera will snap to it's target immediatly
		heightDamping = rotationDamping = 500;
		LateUpdate();

		//set them back to their origninal values
		heightDamping = tempHeightDamping;
		rotationDamping = tempRotationDamping;
	}

	//Set a new target
	public void SetTarget(Transform t)
	{
		target = t;
	}
	//set a new target by target array index, with distance and height
	public void SetTarget(int i, float d, float h)
	{
		if(i >= targets.Length || i < 0)//Target array index out of range
		{
			return;
		}
		else
		{
			//If this is our first target
			if(target == null)
			{
				//Change to it instantly
				InstantLookAt(targets[i]);
			}
			target = targets[i];
			distance = d;
			height = h;
		}

	}
	//Set a new target by transform with distance and height
	public void SetTarget(Transform t, float d, float h)
	{
		target = t;
		distance = d;
		height = h;
	}
}
