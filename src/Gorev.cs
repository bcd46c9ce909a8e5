/*
 * Runs a timed task. Each Update counts Timer down, shows the finish or failed panel, and keeps
 * only the checkpoint at index Score active. Rateit sets Score, adds time and sets isFinish.
 * Resetle restores the starting state, and ResetPositions puts the Player back at Spawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gorev : MonoBehaviour {

	[Header("Paneller")]
	public GameObject FinishPanel;public GameObject FailedPanel;
	public Text TimeText;
	[Header("Puan ve Görev")]
	public int Score;
	public GameObject[] Collision;
	float oldTimer;
	[Header("Pozisyon")]
	public Transform Spawn;
	GameObject Player;

	[HideInInspector]public bool isFinish;[HideInInspector]public bool isTask = true;

	public float Timer = 60;
	// Use this for initialization
	void Awake () {

		// Keeps the inspector start time so that Resetle can restore it.
		oldTimer = Timer;
		Player = GameObject.FindGameObjectWithTag("Player");
	}

	void Start () {
		Score = 0;
		isTask = true;
		isFinish = false;
	TimeText.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		ZamanFonksiyon();

		PanelFonksiyon();

		GorevlerFonksiyon();
		
	}

	void GorevlerFonksiyon()
	{
		if(isTask && Timer > 0)
		{
				// Score must be a valid index into Collision; after the loop, only
				// Collision[Score] is left active.
				for(int x = 0; x < Collision.Length; x++)
			{
					Collision[x].SetActive(false);
					Collision[Score].SetActive(true);
			}

		

	}
	}

	void ZamanFonksiyon()
	{
		if(!isFinish)
		{
			Timer -= Time.deltaTime;

			if(Timer < 0)
			{
				Timer = 0;
			}

			TimeText.text = Timer.ToString("Time: 00");
		}
	}

	void PanelFonksiyon()
	{
		if(isFinish)
		{
			FinishPanel.SetActive(true);
		}
		else
		{
			FinishPanel.SetActive(false);
		}

		if(Timer <= 0)
		{
			FailedPanel.SetActive(true);
			// Clearing isTask stops the checkpoints from being refreshed and makes Rateit ignore
			// further hits.
			isTask = false;
		}
		else
		{
			FailedPanel.SetActive(false);
		}
	}

	public void Resetle()
	{
		Score = 0;
		isTask = true;
		isFinish = false;
		Timer = oldTimer;
		TimeText.enabled = true;
	}

		public void TimerEnabled()
	{
		TimeText.enabled = false;
	}

	public void ResetPositions()
	{
		Player.transform.position = Spawn.position;
		Player.transform.eulerAngles = new Vector3(0,Spawn.eulerAngles.y,0);
		
	}
}
