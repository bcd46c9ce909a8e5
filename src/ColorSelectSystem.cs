/*
 * Applies one of seven body colors to Body's material, using an index from 0 to 6 saved in
 * PlayerPrefs under ColorString. The index is loaded in Start, then cycled with the C key or set
 * by the ColorBody0–6 methods, and each change is written back to PlayerPrefs.
 */
using UnityEngine;

public class ColorSelectSystem : MonoBehaviour {

	public GameObject Body;
	public string ColorString;
	int ColorBody;
		public bool ResetColor;
	// Use this for initialization
	void Start () {
				ColorBody = PlayerPrefs.GetInt(ColorString);
	}
	
	// Update is called once per frame
	void Update () {

		if(ResetColor)
		{
			PlayerPrefs.SetInt(ColorString,0);
			// Re-reads the index that was just reset, so the 0 takes effect in this frame.
			Start();
		}
		ColorSelect();
		if(Input.GetKeyDown(KeyCode.C))
		{
			// This runs after ColorSelect, so the new color appears on the next frame; an index
			// past 6 wraps to 0.
			ColorBody++;

			if(ColorBody > 6)
			{
				ColorBody = 0;
			}
			PlayerPrefs.SetInt(ColorString,ColorBody);


		}
	}

	void ColorSelect()
	{
		if(ColorBody == 0)
		{
			Body.GetComponent<Renderer>().material.color = new Color(0.4577079f,0.2922214f,0f,1);
		}
		// Start reloads ColorBody from PlayerPrefs between the checks, so the stored value decides
		// which later case applies.
		Start();
		if(ColorBody == 1)
		{
					Body.GetComponent<Renderer>().material.color = new Color(0,0,0.2270291f,1);
		}
				Start();
				if(ColorBody == 2)
				{
					Body.GetComponent<Renderer>().material.color = new Color(0.2636397f,0,0,1);
				}
Start();
				if(ColorBody == 3)
				{
					Body.GetComponent<Renderer>().material.color = new Color(0,0.1794233f,0,1);
				}
Start();
				if(ColorBody == 4)
				{
					Body.GetComponent<Renderer>().material.color = new Color(0.2233615f,0,0.1574556f,1);
				}
Start();
				if(ColorBody == 5)
				{
					Body.GetComponent<Renderer>().material.color = new Color(0,0,0,1);
				}
Start();if(ColorBody == 6)
				{
					Body.GetComponent<Renderer>().material.color = new Color(0.5073529f,0.5073529f,0.5073529f,1);
				}
Start();
	}

	void Kaydet()
	{
		PlayerPrefs.SetInt(ColorString,ColorBody);
	}

	public void ColorBody0()
	{
		ColorBody = 0;
		Kaydet();
	}
	public void ColorBody1()
	{
		ColorBody = 1;
		Kaydet();
	}
	public void ColorBody2()
	{
		ColorBody = 2;
		Kaydet();
	}
	public void ColorBody3()
	{
		ColorBody = 3;
		Kaydet();
	}

	public void ColorBody4()
	{
		ColorBody = 4;
		Kaydet();
	}
	public void ColorBody5()
	{
		ColorBody = 5;
		Kaydet();
	}
	public void ColorBody6()
	{
		ColorBody = 6;
		Kaydet();
	}
}
