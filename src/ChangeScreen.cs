/*
 * Cycles through five camera objects, keeping one active and naming it in ScreenText. ChangePic
 * only advances WhicScreen. Update wraps WhicScreen to 0 when it reaches the array length and then
 * applies the matching case. Other scripts also write WhicScreen directly to force Random (3) or
 * Free Cam (4).
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeScreen : MonoBehaviour {

	public GameObject[] ChangeScreens;
	public Text ScreenText;
	public int WhicScreen;
	public int Change;
	// Use this for initialization
	void Start () {
		WhicScreen = 1;
		// Slot 2 is replaced at start with the object tagged "Bonnet", so whatever the inspector
		// held there is not used.
		ChangeScreens[2] = GameObject.FindGameObjectWithTag("Bonnet");
		ChangeScreens[2].SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		Change = ChangeScreens.Length;
		// With five entries, calling ChangePic at 4 gives 5, which equals Length and wraps to 0 in
		// this same frame.
		if(WhicScreen == Change)
		{
			WhicScreen = 0;
		}


		if(WhicScreen == 0)
		{
			ChangeScreens[0].SetActive(true);
		ChangeScreens[1].SetActive(false);
		ChangeScreens[2].SetActive(false);
		ChangeScreens[3].SetActive(false);
		ChangeScreens[4].SetActive(false);
		ScreenText.text = "Normal";
		}

		if(WhicScreen == 1)
		{
		ChangeScreens[0].SetActive(false);
		ChangeScreens[1].SetActive(true);
		ChangeScreens[2].SetActive(false);
		ChangeScreens[3].SetActive(false);
		ChangeScreens[4].SetActive(false);
		ScreenText.text = "Drift";
		}
		if(WhicScreen == 2)
		{
		ChangeScreens[0].SetActive(false);
		ChangeScreens[1].SetActive(false);
		ChangeScreens[2].SetActive(true);
		ChangeScreens[3].SetActive(false);
		ChangeScreens[4].SetActive(false);
		ScreenText.text = "Bonnet";
		}
		if(WhicScreen == 3)
		{
			ChangeScreens[0].SetActive(false);
		ChangeScreens[1].SetActive(false);
		ChangeScreens[2].SetActive(false);
		ChangeScreens[3].SetActive(true);
		ChangeScreens[4].SetActive(false);
		ScreenText.text = "Random";
		}

		if(WhicScreen == 4)
		{
		ChangeScreens[0].SetActive(false);
		ChangeScreens[1].SetActive(false);
		ChangeScreens[2].SetActive(false);
		ChangeScreens[3].SetActive(false);
		ChangeScreens[4].SetActive(true);
		ScreenText.text ="Free Cam";
		}

	}

	public void ChangePic()
	{
		WhicScreen++;
	}
}
