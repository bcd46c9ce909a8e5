/*
 * Keeps looking at the Player. Once the Player is more than 40 units away, it jumps to the next
 * point in Targets and adds the same random 0–19 degrees to each axis.
 */
using UnityEngine;

public class FreeCamera : MonoBehaviour {

	GameObject Player,Free,FreeCam;
	ChangeScreen ChangeScreen;

	
	public float Value;
	public int Degisken;
	public GameObject[] Targets;


	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		ChangeScreen = GameObject.FindGameObjectWithTag("Kameralar").GetComponent<ChangeScreen>();
		transform.position = Targets[0].transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(Player.transform);


		Value = Vector3.Distance(Player.transform.position,transform.position);
		if(Value > 40)
		{
			// The counter advances before it is used as an index, so the cycle visits Targets 1
			// through 5 and Targets needs six entries; index 0 is used only at start.
			Degisken++;

			if(Random.Range(0,10) == 5)
			{
				ChangeScreen.WhicScreen = 3;
			}


			float RandomAci = Random.Range(0,20);
			transform.position = Targets[Degisken].transform.position;
			transform.eulerAngles = new Vector3(Targets[Degisken].transform.eulerAngles.x + RandomAci,Targets[Degisken].transform.eulerAngles.y + RandomAci,Targets[Degisken].transform.eulerAngles.z + RandomAci );
		}
		if(Degisken >= 5)
		{
			Degisken = 0;
		}
		
	}
}
