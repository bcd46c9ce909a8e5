using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, with nothing saved, and plays it through the start's own input lines.
public abstract class SahneTesti
{
	protected CarPhysics Fizik { get { return Sahne.Fizik; } }
	protected Transform Araba { get { return Sahne.Araba.transform; } }

	protected static void Baslat(int sema = -1)
	{
		PlayerPrefs.DeleteAll();
		Program.Baslat(sema);
	}

	protected static void Oyna(params string[] satirlar)
	{
		foreach (string satir in satirlar)
		{
			Assert.True(Program.Oyna(satir), satir);
		}
	}

	protected static T Bul<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}
}
