// The scene that the scripts look up, built from the real classes as the engine would load it. Fields
// keep the defaults that the scripts give them; art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static class Sahne
{
	/// <summary>
	/// These hold the car, the collider under it that checkpoints are told entered them, and the
	/// wall that crash lines hit.
	/// </summary>
	public static GameObject Araba, Up, Duvar;
	public static CarPhysics Fizik;
	public static WheelCollider[] Tekerler;
	public static SteeringWheel Direksiyon;
	public static Rateit[] Kontroller;

	/// <summary>
	/// Every new object registers with the host at once, so the order of creation here is the order
	/// in which the frame runs their scripts.
	/// </summary>
	static GameObject Nesne(string ad, Transform ust, string etiket = "Untagged")
	{
		GameObject nesne = new GameObject(ad);
		nesne.tag = etiket;
		nesne.transform.parent = ust;
		return nesne;
	}

	static T Parca<T>(string ad, Transform ust, string etiket = "Untagged") where T : Component, new()
	{
		return Nesne(ad, ust, etiket).AddComponent<T>();
	}

	static GameObject Kamera(string ad, Transform ust)
	{
		GameObject kamera = Nesne(ad, ust);
		kamera.AddComponent<ChangeRandomCamera>().TargetFind = "Player";
		return kamera;
	}

	static GameObject[] Liste(string ad, int sayi, Transform ust)
	{
		GameObject[] liste = new GameObject[sayi];
		for (int i = 0; i < sayi; i++)
		{
			liste[i] = Nesne(ad + i, ust);
		}
		return liste;
	}

	// sema: the touch scheme 0, 1 or 2, saved as a settings screen would save it; below 0 the keyboard drives.
	public static void Kur(int sema)
	{
		Host.NewScene();
		// Below 0 the saved scheme is left alone, and it reads 0 if nothing has saved it.
		if (sema >= 0)
		{
			PlayerPrefs.SetInt("Control", sema);
		}

		Araba = Nesne("Araba", null, "Player");
		Araba.AddComponent<Rigidbody>();
		Fizik = Araba.AddComponent<CarPhysics>();
		Transform a = Araba.transform;
		Fizik.AndroidControl = sema >= 0;
		Fizik.GearRatio = new int[] { 20, 40, 60, 90, 120, 160, 999 };
		Fizik.COM = Nesne("COM", a).transform;
		Fizik.COM.localPosition = new Vector3(0, -0.5f, 0);
		Fizik.chassis = Nesne("Govde", a);
		Fizik.chassis.AddComponent<Renderer>();
		Fizik.SteeringWheel = Nesne("DireksiyonModeli", a);
		Fizik.HeadLights = Nesne("FarIsiklari", a);
		Fizik.BrakeLights = Nesne("FrenIsiklari", a);
		Fizik.BackLights = Nesne("GeriIsiklari", a);
		Fizik.Engine = Parca<AudioSource>("Motor", a);
		Fizik.Speed = Parca<AudioSource>("Ruzgar", a);
		Fizik.Skid = Parca<AudioSource>("Kayma", a);
		Fizik.Crash = Parca<AudioSource>("Carpma", a);
		Fizik.SkidPrefab = Nesne("FrenIzi", a);
		Fizik.FireEffect = Nesne("Alev", a);
		// Both effects start hidden. The spark object carries the Kivilcim tag, so the screen's
		// spark count includes it only while it shows.
		Fizik.FireEffect.SetActive(false);
		Fizik.SparkEffect = Nesne("Kivilcim", a, "Kivilcim");
		Fizik.SparkEffect.SetActive(false);
		Fizik.NormalExhaustGas = Parca<ParticleEmitter>("Egzoz", a);
		Fizik.HeavyExhaustGas = Parca<ParticleEmitter>("AgirEgzoz", a);
		Up = Nesne("Up", a);
		Up.AddComponent<Collider>();
		Nesne("KaputKamerasi", a, "Bonnet");

		string[] yerler = { "FL", "FR", "RL", "RR" };
		Tekerler = new WheelCollider[4];
		GameObject[] jantlar = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			Tekerler[i] = Parca<WheelCollider>("Teker" + yerler[i], a);
			// Even i is the left side and i below 2 is the front, so FL sits at (-0.8, 0, 1.3) and
			// RR at (0.8, 0, -1.3); every wheel starts grounded with a ground force of 2500.
			Tekerler[i].transform.localPosition = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? 1.3f : -1.3f);
			Tekerler[i].isGrounded = true;
			Tekerler[i].groundHit.force = 2500;
			// Each rim hangs under its wheel with a renderer and becomes WheelSelectSystem's Wheel
			// list; the screen reports the FL rim's texture.
			jantlar[i] = Nesne("Jant" + yerler[i], Tekerler[i].transform);
			jantlar[i].AddComponent<Renderer>();
			// The smoke emitters hang under the car, and a depth-first search from the car meets
			// DumanFL first, so the screen's wheel smoke is the front-left one.
			Parca<EllipsoidParticleEmitter>("Duman" + yerler[i], a);
		}
		Fizik.WheelColliderFL = Tekerler[0];
		Fizik.WheelColliderFR = Tekerler[1];
		Fizik.WheelColliderRL = Tekerler[2];
		Fizik.WheelColliderRR = Tekerler[3];

		ColorSelectSystem renk = Araba.AddComponent<ColorSelectSystem>();
		renk.Body = Fizik.chassis;
		renk.ColorString = "ColorBody";
		SpoilerSelectSystem spoiler = Araba.AddComponent<SpoilerSelectSystem>();
		spoiler.Spoilers = Liste("Spoiler", 7, a);
		spoiler.SpoilerString = "SpoilerBody";
		WheelSelectSystem jant = Araba.AddComponent<WheelSelectSystem>();
		jant.Wheel = jantlar;
		jant.WheelString = "WheelBody";
		// There are seven rim textures, Jant0 to Jant6, alongside the seven spoilers above.
		jant.Wheels = new Texture[7];
		for (int i = 0; i < 7; i++)
		{
			jant.Wheels[i] = new Texture();
			jant.Wheels[i].name = "Jant" + i;
		}
		Parca<CarSelectSystem>("Garaj", null).SelectCar = "SelectCar";

		// Nothing ties these UI objects to the scripts here except their tags.
		Parca<AndroidControl>("Mobil", null, "Mobile");
		Nesne("OtomatikPanel", null, "UIAutomatic");
		Nesne("SolSagPanel", null, "UILeftRight");
		// The wheel has a RectTransform and sits at (150, 150) under a panel tagged UISteering.
		// Program.Nokta circles this point, and drag lines check that the wheel is active in the
		// hierarchy, which needs that panel active.
		GameObject direksiyon = new GameObject("Direksiyon", typeof(RectTransform));
		direksiyon.tag = "Steering";
		direksiyon.transform.parent = Nesne("DireksiyonPanel", null, "UISteering").transform;
		direksiyon.transform.position = new Vector3(150, 150, 0);
		Direksiyon = direksiyon.AddComponent<SteeringWheel>();
		Parca<Text>("Vites", null, "Gear");
		Parca<Text>("Hiz", null, "Kmh");
		new GameObject("DevirIbresi", typeof(RectTransform)).tag = "NeedLeeRPM";
		new GameObject("HizIbresi", typeof(RectTransform)).tag = "NeedLeeMPH";

		ChangeScreen ekran = Parca<ChangeScreen>("Kameralar", null, "Kameralar");
		ekran.ScreenText = Parca<Text>("EkranYazisi", null);
		GameObject rastgele = Nesne("Rastgele", null);
		RanChangeCameraSettings ayar = rastgele.AddComponent<RanChangeCameraSettings>();
		ayar.RandomCamera = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			ayar.RandomCamera[i] = Kamera("Rastgele" + i, rastgele.transform);
		}
		GameObject serbest = Nesne("Serbest", null);
		FreeCamera serbestKamera = serbest.AddComponent<FreeCamera>();
		serbestKamera.Targets = Liste("Nokta", 6, null);
		for (int i = 0; i < 6; i++)
		{
			// The free-camera targets sit at x 10, height 5, every 50 units along z from 0 to 250.
			serbestKamera.Targets[i].transform.position = new Vector3(10, 5, 50 * i);
		}
		// The five views are Normal, Drift, an empty third slot, the random-camera group and the
		// free camera.
		ekran.ChangeScreens = new GameObject[] { Kamera("Normal", null), Kamera("Drift", null), null, rastgele, serbest };

		Gorev gorev = Parca<Gorev>("Gorev", null);
		gorev.FinishPanel = Nesne("BitisPaneli", null);
		gorev.FailedPanel = Nesne("BasarisizPaneli", null);
		gorev.TimeText = Parca<Text>("Sure", null);
		gorev.Spawn = Nesne("Baslangic", null).transform;
		string[] adlar = { "Kontrol0", "Kontrol1", "Bitis" };
		Kontroller = new Rateit[3];
		gorev.Collision = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Kontroller[i] = Parca<Rateit>(adlar[i], null);
			// The checkpoints stand at z 100, 200 and 300, each with a collider and a sound.
			Kontroller[i].transform.position = new Vector3(0, 0, 100 * (i + 1));
			Kontroller[i].gameObject.AddComponent<Collider>();
			Kontroller[i].Gorev = gorev;
			// Puan is 1 and 2 for Kontrol0 and Kontrol1, and 2 again for Bitis, where i is 2.
			Kontroller[i].Puan = i < 2 ? i + 1 : i;
			Kontroller[i].Sound = Kontroller[i].gameObject.AddComponent<AudioSource>();
			gorev.Collision[i] = Kontroller[i].gameObject;
		}
		// Only the last one, Bitis, is the finish, with Value 1 and a crowd sound under it.
		Kontroller[2].isFinish = true;
		Kontroller[2].Value = 1;
		Kontroller[2].People = Parca<AudioSource>("Seyirci", Kontroller[2].transform);

		Duvar = Nesne("Duvar", null);
		Duvar.AddComponent<Collider>();
		// The wall stands twenty units behind the car's start.
		Duvar.transform.position = new Vector3(0, 0, -20);
	}
}
