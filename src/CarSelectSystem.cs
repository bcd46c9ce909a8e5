/*
 * Stores a chosen car index from 0 to 5 in PlayerPrefs under the key SelectCar, and copies it into
 * Level every frame.
 */
using UnityEngine;

public class CarSelectSystem : MonoBehaviour {

	public string SelectCar;
	public int Level;
	public bool ResetSelect;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// While ResetSelect is set, the index is rewritten to 0 each frame, overriding any Car
		// call.
		if(ResetSelect)
		{
		PlayerPrefs.SetInt(SelectCar,0);
		}
		Level = PlayerPrefs.GetInt(SelectCar);
	}

	public void Car0()
	{
		PlayerPrefs.SetInt(SelectCar,0);
	}
	public void Car1()
	{
		PlayerPrefs.SetInt(SelectCar,1);
	}
	public void Car2()
	{
		PlayerPrefs.SetInt(SelectCar,2);
	}
	public void Car3()
	{
		PlayerPrefs.SetInt(SelectCar,3);
	}
	public void Car4()
	{
		PlayerPrefs.SetInt(SelectCar,4);
	}
	public void Car5()
	{
		PlayerPrefs.SetInt(SelectCar,5);
	}
}
