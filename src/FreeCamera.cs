using UnityEngine;

public class FreeCamera : MonoBehaviour {

	GameObject Player,Free,FreeCam;
	ChangeScreen Chance;

	
	public float Value;
	public int Degisken;
	public GameObject[] Targets;


	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		Chance = GameObject.FindGameObjectWithTag("Kameralar").GetComponent<ChangeScreen>();
		GetComponent<Camera>().transform .position= new Vector3(Targets[0].transform.position.x,Targets[0].transform.position.y,Targets[0].transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {

		transform.LookAt(Player.transform);


		Value = Vector3.Distance(Player.transform.position,transform.position);
		if(Value > 40)
		{
			Degisken++;

			float RandomY = Random.Range(0,10);
			if(RandomY == 5)
			{
				Chance.WhicScreen = 3;
			}


			float RandomAci = Random.Range(0,20);
			GetComponent<Camera>().transform .position= new Vector3(Targets[Degisken].transform.position.x,Targets[Degisken].transform.position.y,Targets[Degisken].transform.position.z);
			GetComponent<Camera>().transform.eulerAngles= new Vector3(Targets[Degisken].transform.eulerAngles.x + RandomAci,Targets[Degisken].transform.eulerAngles.y + RandomAci,Targets[Degisken].transform.eulerAngles.z + RandomAci );
		}
		if(Degisken >= 5)
		{
			Degisken = 0;
		}
		
	}
}
