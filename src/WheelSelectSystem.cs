/*
 * Puts one of seven textures on all four wheel renderers, chosen by an index from 0 to 6 saved in
 * PlayerPrefs under WheelString. Start loads the index. Update handles the reset flag, cycles the
 * index with the L key, and then applies it. The ColorBody0–6 methods here set and save the wheel
 * index, which is applied on the next Update.
 */
using UnityEngine;

public class WheelSelectSystem : MonoBehaviour {

	public GameObject[] Wheel;
		public Texture[] Wheels;
	public string WheelString;
	int WheelBody;
			public bool ResetWheel;
	// Use this for initialization
	void Start () {
		// GetInt yields 0 for a missing key, so the wheels start on Wheels[0].
		WheelBody = PlayerPrefs.GetInt(WheelString);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(ResetWheel)
		{
			// While ResetWheel stays on, each frame stores 0 and reloads it, so the wheels keep
			// returning to texture 0.
			PlayerPrefs.SetInt(WheelString,0);
			Start();
		}
		if(Input.GetKeyDown(KeyCode.L))
		{
			// The index is saved before WheelSelect runs, so the new texture shows in this frame;
			// an index past 6 wraps to 0.
			WheelBody++;

			if(WheelBody > 6)
			{
				WheelBody = 0;
			}
			PlayerPrefs.SetInt(WheelString,WheelBody);
		}

		WheelSelect();
	}

	void WheelSelect()
	{
		// Wheel needs four renderers and Wheels needs seven textures. Each case gives all four
		// wheels the same texture, and an index outside 0–6 changes nothing.
		if(WheelBody == 0)
		{
			// Reading material gives this renderer its own material instance, so only these wheels
			// change, not other objects that share the asset.
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[0];
			// Start reloads WheelBody from PlayerPrefs. Every change is saved before this runs, so
			// the index stays the same.
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[0];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[0];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[0];
			Start();
		}

		if(WheelBody == 1)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[1];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[1];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[1];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[1];
			Start();
		}

		if(WheelBody == 2)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[2];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[2];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[2];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[2];
			Start();
		}

		if(WheelBody == 3)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[3];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[3];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[3];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[3];
			Start();
		}

		if(WheelBody == 4)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[4];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[4];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[4];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[4];
			Start();
		}		if(WheelBody == 5)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[5];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[5];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[5];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[5];
			Start();
		}

		if(WheelBody == 6)
		{
			Wheel[0].GetComponent<Renderer>().material.mainTexture = Wheels[6];
			Start();
			Wheel[1].GetComponent<Renderer>().material.mainTexture = Wheels[6];
			Start();
			Wheel[2].GetComponent<Renderer>().material.mainTexture = Wheels[6];
			Start();
			Wheel[3].GetComponent<Renderer>().material.mainTexture = Wheels[6];
			Start();
		}
	}

	void Kaydet()
	{
		PlayerPrefs.SetInt(WheelString,WheelBody);
	}

	public void ColorBody0()
	{
		WheelBody = 0;
		Kaydet();
	}
	public void ColorBody1()
	{
		WheelBody = 1;
		Kaydet();
	}
	public void ColorBody2()
	{
		WheelBody = 2;
		Kaydet();
	}
	public void ColorBody3()
	{
		WheelBody = 3;
		Kaydet();
	}

	public void ColorBody4()
	{
		WheelBody = 4;
		Kaydet();
	}
	public void ColorBody5()
	{
		WheelBody = 5;
		Kaydet();
	}
	public void ColorBody6()
	{
		WheelBody = 6;
		Kaydet();
	}

}
