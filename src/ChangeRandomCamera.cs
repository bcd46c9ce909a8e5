using UnityEngine;

public class ChangeRandomCamera : MonoBehaviour
{
	public Transform  Target;
	public string TargetFind;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void Start ()
	{
		Target = GameObject.FindGameObjectWithTag (TargetFind).transform;
	}
	
	// calculate transformations here to ensure a smooth follow
	void LateUpdate () {
		
		// check if the targeted object exists (e.g. it hasn't been destroyed)
		if(Target) {
			
			// calculate Y axis rotation and elevation
			float wantedRotationAngle = Target.eulerAngles.y;
			float wantedHeight = Target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// calculate interpolated angle and height for a smooth follow
			currentRotationAngle = Mathf.LerpAngle(
			currentRotationAngle,
			wantedRotationAngle,
			rotationDamping * Time.deltaTime);
			
			currentHeight = Mathf.Lerp(
			currentHeight,
			wantedHeight,
			heightDamping * Time.deltaTime);
			
			// calculate current rotation expressed in quaternion
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
			
			// set initial position equal to the targets transform
			transform.position = Target.position;
			// offset our position by our distance from the target
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// set the height of the camera
			transform.position = new Vector3(
			transform.position.x,
			currentHeight,
			transform.position.z);
			
			// let the camera always look at the targeted object
			transform.LookAt(Target);
		}
	}
}
