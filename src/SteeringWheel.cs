/*
 * Turns an on-screen wheel with the finger. Each drag adds the change in the finger's angle about
 * the wheel's centre, with clockwise positive, clamped to ±MaximumAngle. Once released, Update
 * brings it back to 0 at ReleaseSpeed degrees a second, which is 6 a frame at 0.02 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {

	public float MaximumAngle = 200;
	public float ReleaseSpeed = 300;
	float WheelAngle;
	float oldAngle;
	bool isHeld;

	void Update ()
	{
		if(!isHeld)
		{
			WheelAngle = Mathf.MoveTowards(WheelAngle,0,ReleaseSpeed * Time.deltaTime);
		}
		transform.localEulerAngles = new Vector3(0,0,-WheelAngle);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isHeld = true;
		oldAngle = Aci(eventData.position);
	}

	public void OnDrag(PointerEventData eventData)
	{
		float newAngle = Aci(eventData.position);
		WheelAngle -= Mathf.DeltaAngle(oldAngle,newAngle);
		WheelAngle = Mathf.Clamp(WheelAngle,-MaximumAngle,MaximumAngle);
		oldAngle = newAngle;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		isHeld = false;
	}

	float Aci(Vector2 position)
	{
		Vector2 Yon = position - transform.position;
		return Mathf.Atan2(Yon.y,Yon.x) * Mathf.Rad2Deg;
	}

	/// <summary>
	/// The result runs from -1 to 1: 100 of 200 degrees gives 0.5.
	/// </summary>
	public float GetClampedValue()
	{
		return WheelAngle / MaximumAngle;
	}
}
