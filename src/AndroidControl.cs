/*
 * Turns pressed and released button flags into smoothed axis values between -1 and 1. The public
 * True/False method pairs set or clear the flags, and each Update moves Vertical and Horizontal
 * toward the held direction at 3 units per second, or back toward zero when neither direction is
 * held.
 */
using UnityEngine;

public class AndroidControl : MonoBehaviour {

	[Range(-1,1)]public float Vertical;
	[Range(-1,1)]public float Horizontal;
	 [HideInInspector]public bool Gas;
	 [HideInInspector]public bool Back;
	 [HideInInspector]public bool Left;
	 [HideInInspector]public bool Right;
	 [HideInInspector]public bool HandBrake;
	 [HideInInspector]public bool Brake;

	 [HideInInspector]public SteeringWheel SteeringControl;

	void Awake ()
	{
		// Requires an object tagged "Steering" with a SteeringWheel on it or on one of its
		// children.
		SteeringControl = GameObject.FindGameObjectWithTag("Steering").GetComponentInChildren<SteeringWheel>();
	}

	void Update ()
	{
		VerticalVoid();
		HorizontalVoid();
	}

	void VerticalVoid()
	{
		// Gas wins over Back when both are set. Pressing Gas while Vertical is negative snaps it
		// to 0 at once: -0.8 plus 3 × 0.02 gives -0.74, which the clamp lifts to 0.
		if(Gas)
		{
			Vertical += Time.deltaTime * 3;
			Vertical = Mathf.Clamp(Vertical,0,1);
		}
		else if(Back)
		{
			Vertical -= Time.deltaTime * 3;
		Vertical = Mathf.Clamp(Vertical,-1,0);
		}
		else
		{
			if(Vertical<0)
			{
				Vertical += Time.deltaTime * 3;
				if(Vertical > 0)
				{
					Vertical = 0;
				}
			}
			else if (Vertical > 0)
			{
				Vertical -= Time.deltaTime * 3;
				if(Vertical < 0)
				{
					Vertical = 0;
				}
			}
		}
	}

		void HorizontalVoid()
	{
		if(Left)
		{
			Horizontal -= Time.deltaTime * 3;
		Horizontal = Mathf.Clamp(Horizontal,-1,0);
		}
		else if(Right)
		{
			Horizontal += Time.deltaTime * 3;
		Horizontal = Mathf.Clamp(Horizontal,0,1);
		}
		else
		{
			if(Horizontal<0)
			{
				Horizontal += Time.deltaTime * 3;
				if(Horizontal > 0)
				{
					Horizontal = 0;
				}
			}
			else if (Horizontal > 0)
			{
				Horizontal -= Time.deltaTime * 3;
				if(Horizontal < 0)
				{
					Horizontal = 0;
				}
			}
		}
	}

	public void GasTrue()
	{
		Gas = true;
	}
	public void GasFalse()
	{
		Gas = false;
	}

		public void BackTrue()
	{
		Back = true;
	}
	public void BackFalse()
	{
		Back = false;
	}

		public void LeftTrue()
	{
		Left = true;
	}
	public void LeftFalse()
	{
		Left = false;
	}

		public void RightTrue()
	{
		Right = true;
	}
	public void RightFalse()
	{
		Right = false;
	}

		public void HandBrakeTrue()
	{
		HandBrake = true;
	}
	public void HandBrakeFalse()
	{
		HandBrake = false;
	}


		public void BrakeTrue()
	{
		Brake = true;
	}
	public void BrakeFalse()
	{
		Brake = false;
	}
}
