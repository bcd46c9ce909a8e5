/*
 * When a collider named "Up" enters during an active task, sets Gorev's Score to Puan, adds 5
 * seconds and plays Sound.
 */
using UnityEngine;

public class Rateit : MonoBehaviour {

	public Gorev Gorev;
public int Value;
public int Puan;
public bool isFinish;
public AudioSource Sound;
public AudioSource People;
	private void OnTriggerEnter(Collider col) {
		if(col.gameObject.name == "Up")
		{
			if(Gorev.isTask)
			{
			Gorev.Score = Puan;
			Gorev.Timer +=5;
			Sound.Play();
			}
				
				if(isFinish)
				{
					if(Gorev.isTask)
					{
				People.Play();
				Gorev.isFinish = true;
				// Keeps the highest Value reached, so finishing an earlier task never lowers
				// TaskLock.
				if(PlayerPrefs.GetInt("TaskLock") < Value)
				{
					PlayerPrefs.SetInt("TaskLock",Value);
				}
					}
				}
			
			
		}
	}
}
