/*
 * Shows one of seven spoiler objects, chosen by an index from 0 to 6 saved in PlayerPrefs under
 * SpoilerString. Start loads the index. Update handles the reset flag, cycles the index with the P
 * key, and then shows the matching spoiler. The SpoilerBody0–6 methods set and save an index
 * directly, and it appears on the next Update.
 */
using UnityEngine;

public class SpoilerSelectSystem : MonoBehaviour {

	public GameObject[] Spoilers;
		public string SpoilerString;
		int SpoilerBody;
			public bool ResetSpoiler;

	// Use this for initialization
	void Start () {
		// GetInt yields 0 when the key has never been written, so a first run shows spoiler 0.
		SpoilerBody = PlayerPrefs.GetInt(SpoilerString);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(ResetSpoiler)
		{
			// Stays set until it is cleared in the inspector, so each frame rewrites 0 and reloads
			// it, replacing any earlier choice.
			PlayerPrefs.SetInt(SpoilerString,0);
			Start();
		}

		if(Input.GetKeyDown(KeyCode.P))
		{
			// The index is saved before SpoilerSelect runs, so the new spoiler shows in this same
			// frame; an index past 6 wraps to 0.
			SpoilerBody++;

			if(SpoilerBody > 6)
			{
				SpoilerBody = 0;
			}
			PlayerPrefs.SetInt(SpoilerString,SpoilerBody);
		}

		SpoilerSelect();
	}

	void SpoilerSelect()
	{
		// Spoilers needs seven entries. An index outside 0–6 matches no case and leaves every
		// spoiler as it was.
		if(SpoilerBody == 0)
		{
			Spoilers[0].SetActive(true);
			// Each Start call reloads SpoilerBody from PlayerPrefs. Every change is saved before
			// this runs, so the branch keeps the same index.
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}


				if(SpoilerBody == 1)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(true);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}

		if(SpoilerBody == 2)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(true);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}



		if(SpoilerBody == 3)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(true);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}

		if(SpoilerBody == 4)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(true);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}

				if(SpoilerBody == 5)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(true);
			Start();
			Spoilers[6].SetActive(false);
			Start();
		}
			if(SpoilerBody == 6)
		{
			Spoilers[0].SetActive(false);
			Start();
			Spoilers[1].SetActive(false);
			Start();
			Spoilers[2].SetActive(false);
			Start();
			Spoilers[3].SetActive(false);
			Start();
			Spoilers[4].SetActive(false);
			Start();
			Spoilers[5].SetActive(false);
			Start();
			Spoilers[6].SetActive(true);
			Start();
		}
	}

		void Kaydet()
	{
		PlayerPrefs.SetInt(SpoilerString,SpoilerBody);
	}
	

		public void SpoilerBody0()
	{
		SpoilerBody = 0;
		Kaydet();
	}
	public void SpoilerBody1()
	{
		SpoilerBody = 1;
		Kaydet();
	}
	public void SpoilerBody2()
	{
		SpoilerBody = 2;
		Kaydet();
	}
	public void SpoilerBody3()
	{
		SpoilerBody = 3;
		Kaydet();
	}

	public void SpoilerBody4()
	{
		SpoilerBody = 4;
		Kaydet();
	}
	public void SpoilerBody5()
	{
		SpoilerBody = 5;
		Kaydet();
	}
	public void SpoilerBody6()
	{
		SpoilerBody = 6;
		Kaydet();
	}
}
