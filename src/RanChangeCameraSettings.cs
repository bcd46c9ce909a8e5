/*
 * Every 10 seconds, picks one of four cameras at random and keeps only that one active. Each time
 * the timer fires, there is also a 1-in-10 chance of setting ChangeScreen to Free Cam (4).
 */
using UnityEngine;

public class RanChangeCameraSettings : MonoBehaviour {
	public int WhichCamera;
	public GameObject[] RandomCamera;
	bool TimeBool;
	public float Times = 10;
	ChangeScreen ChangeScreen;

	// Use this for initialization
	void Start () {
		RandomCamera[0].SetActive(true);
		RandomCamera[1].SetActive(false);
		RandomCamera[2].SetActive(false);
		RandomCamera[3].SetActive(false);
		TimeBool = true;
		ChangeScreen = GameObject.FindGameObjectWithTag("Kameralar").GetComponent<ChangeScreen>();
	}
	
	// Update is called once per frame
	void Update () {
		TimeStart();	
		if(WhichCamera == 0)
		{
				RandomCamera[0].SetActive(true);
		RandomCamera[1].SetActive(false);
		RandomCamera[2].SetActive(false);
		RandomCamera[3].SetActive(false);
		}
		if(WhichCamera == 1)
		{
		RandomCamera[0].SetActive(false);
		RandomCamera[1].SetActive(true);
		RandomCamera[2].SetActive(false);
		RandomCamera[3].SetActive(false);
		}
		if(WhichCamera == 2)
		{
		RandomCamera[0].SetActive(false);
		RandomCamera[1].SetActive(false);
		RandomCamera[2].SetActive(true);
		RandomCamera[3].SetActive(false);
		}
		if(WhichCamera == 3)
		{
			RandomCamera[0].SetActive(false);
		RandomCamera[1].SetActive(false);
		RandomCamera[2].SetActive(false);
		RandomCamera[3].SetActive(true);
		}
	}

			void TimeStart()
	{
		if(TimeBool)
		{
			Times -= Time.deltaTime;
			if(Times<0)
			{
				TimeBool = false;
			}
		}

		// Runs in the same frame the countdown drops below zero, restoring Times to 10 and
		// TimeBool to true before the next frame.
		if(Times<0)
		{

			// The integer overload excludes the upper bound, so this gives 0 to 3, one value per
			// RandomCamera entry; the array needs four entries.
			WhichCamera = Random.Range(0,4);

				if(Random.Range(0,10) == 5)
				{
					ChangeScreen.WhicScreen = 4;
				}
			Times = 10;
			TimeBool = true;

		}
	}
}
