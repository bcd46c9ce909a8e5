// The start: does the host's part. It builds the scene, reads what the player and the world do from
// standard input a line at a time, runs the frames and prints what the screen shows.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
	/// <summary>
	/// One pointer is shared by the drag and release lines, so a release goes out where the last
	/// drag left the finger.
	/// </summary>
	static PointerEventData Parmak = new PointerEventData();

	public static void Main(string[] args)
	{
		// Set first so that any parse or format that names no culture, in the scripts too, uses a
		// dot for decimals.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// With no argument, -1 gives keyboard driving; a non-numeric argument throws.
		Baslat(args.Length > 0 ? int.Parse(args[0]) : -1);
		Console.WriteLine(Ekran());
		string satir;
		// An understood line prints a screen. Every false return in Oyna comes before any action,
		// so a skipped line changes no state.
		while ((satir = Console.ReadLine()) != null)
		{
			if (Oyna(satir))
			{
				Console.WriteLine(Ekran());
			}
			else
			{
				Console.Error.WriteLine("skipped, not understood: " + satir);
			}
		}
	}

	// The scene as loaded, after the engine's first frame.
	public static void Baslat(int sema)
	{
		Sahne.Kur(sema);
		// One frame runs every script's Awake and Start before the first screen.
		Kare(1);
	}

	// Lets frames pass. Standing in for physics, the car moves at its velocity, and each wheel's ground
	// hit lies straight below it on level ground, half its suspension below where the scene puts the wheels.
	public static void Kare(int sayi)
	{
		for (int i = 0; i < sayi; i++)
		{
			Transform araba = Sahne.Araba.transform;
			// The car moves before the frame's scripts run; at 0.02 s a frame, speed 10 carries it
			// 0.2 units.
			araba.position = araba.position + Sahne.Araba.GetComponent<Rigidbody>().velocity * Time.deltaTime;
			foreach (WheelCollider teker in Sahne.Tekerler)
			{
				Vector3 p = teker.transform.position;
				// With the default radius 0.5 and suspension 0.3, the hit lies at height -0.65
				// however the car is tipped.
				teker.groundHit.point = new Vector3(p.x, -teker.radius - teker.suspensionDistance / 2, p.z);
			}
			Host.Frame();
		}
	}

	/// <summary>
	/// The point lies 100 screen units from the wheel's centre, at aci degrees anticlockwise from
	/// +x: centre (150, 150) and aci 90 give (150, 250), straight above.
	/// </summary>
	static Vector2 Nokta(float aci)
	{
		Vector3 merkez = Sahne.Direksiyon.transform.position;
		return new Vector2(merkez.x + 100 * (float)Math.Cos(aci * Mathf.Deg2Rad), merkez.y + 100 * (float)Math.Sin(aci * Mathf.Deg2Rad));
	}

	// One line of input: what the player or the world does, then the frames that pass. False when it can't be read.
	public static bool Oyna(string satir)
	{
		string[] s = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float deger = 0;
		if (s.Length == 0)
		{
			return false;
		}
		// A number counts only as the second of exactly two words: "speed 1 2" gives "speed/3" and
		// "speed x" gives "speed W", and both then fail in Tuslar.
		bool sayili = s.Length == 2 && float.TryParse(s[1], NumberStyles.Float, CultureInfo.InvariantCulture, out deger);
		Rigidbody govde = Sahne.Araba.GetComponent<Rigidbody>();
		// The word with what follows it: a number (V), another word (W), or nothing (/1).
		switch (s[0] + (sayili ? " V" : s.Length == 2 ? " W" : "/" + s.Length))
		{
			case "click W":
				string[] ad = s[1].Split('.');
				// The name needs exactly one dot. The type comes from the scripts' assembly, and
				// the public, parameterless method runs on the first active object holding that
				// type.
				Type tip = ad.Length == 2 ? typeof(CarPhysics).Assembly.GetType(ad[0]) : null;
				MethodInfo metot = tip == null ? null : tip.GetMethod(ad[1], Type.EmptyTypes);
				UnityEngine.Object hedef = tip == null ? null : UnityEngine.Object.FindObjectOfType(tip);
				if (metot == null || hedef == null)
				{
					return false;
				}
				metot.Invoke(hedef, null);
				break;
			case "drag V":
				// With the wheel or its panel inactive nothing is dragged, yet one frame still
				// passes and the line counts as understood.
				if (Sahne.Direksiyon.gameObject.activeInHierarchy)
				{
					Parmak.position = Nokta(90);
					Sahne.Direksiyon.OnPointerDown(Parmak);
					// The finger moves clockwise from the top in steps of at most 10 degrees, too
					// small for the wheel to read as a turn the other way. "drag 25" puts the
					// finger at 80, 70 and 65 degrees and adds 25 degrees to the wheel, up to its
					// 200-degree limit; the finger stays held until a release line.
					for (float aci = 0; aci != deger; )
					{
						aci = Mathf.MoveTowards(aci, deger, 10);
						Parmak.position = Nokta(90 - aci);
						Sahne.Direksiyon.OnDrag(Parmak);
					}
				}
				break;
			case "release/1":
				Sahne.Direksiyon.OnPointerUp(Parmak);
				break;
			case "speed V":
				// The velocity points along the car's facing, and Kare moves the car by it every
				// frame until the next speed line.
				govde.velocity = Sahne.Araba.transform.forward * deger;
				break;
			case "slip V":
				foreach (WheelCollider teker in Sahne.Tekerler)
				{
					teker.groundHit.sidewaysSlip = deger;
				}
				break;
			case "tip V":
				// Rolls the car about its own forward axis, adding to any earlier tip.
				Sahne.Araba.transform.rotation = Sahne.Araba.transform.rotation * Quaternion.Euler(0, 0, deger);
				break;
			case "enter W":
				// Checkpoints are matched by object name (Kontrol0, Kontrol1 or Bitis), and the
				// car's Up collider is what enters them.
				Rateit kontrol = Array.Find(Sahne.Kontroller, k => k.gameObject.name == s[1]);
				if (kontrol == null)
				{
					return false;
				}
				kontrol.gameObject.SendMessage("OnTriggerEnter", Sahne.Up.GetComponent<Collider>());
				break;
			case "crash V":
				// A hit on the wall with relative velocity deger along z and two contacts: one 2
				// units ahead of the car and one 1 unit above that.
				Collision carpma = new Collision();
				carpma.transform = Sahne.Duvar.transform;
				carpma.relativeVelocity = new Vector3(0, 0, deger);
				carpma.contacts = new ContactPoint[2];
				carpma.contacts[0].point = Sahne.Araba.transform.position + Sahne.Araba.transform.forward * 2;
				carpma.contacts[1].point = carpma.contacts[0].point + Vector3.up;
				Sahne.Araba.SendMessage("OnCollisionEnter", carpma);
				break;
			default:
				// Anything else is read as held keys; Tuslar runs its own frames, so no extra
				// frame follows.
				return Tuslar(s);
		}
		Kare(1);
		return true;
	}

	// "N KEY...": holds the keys for N frames, then lets them go.
	static bool Tuslar(string[] s)
	{
		// A single word such as "10" holds no keys and just lets 10 frames pass.
		KeyCode[] tuslar = new KeyCode[s.Length - 1];
		if (!int.TryParse(s[0], out int sayi) || sayi < 0)
		{
			return false;
		}
		for (int i = 1; i < s.Length; i++)
		{
			// Case must match, and IsDefined turns away digit strings such as "3", which TryParse
			// would take as numbers.
			if (!Enum.TryParse(s[i], out tuslar[i - 1]) || !Enum.IsDefined(tuslar[i - 1]))
			{
				return false;
			}
		}
		// "50 W D" holds W and D through 50 frames (one second) and counts them as pressed on the
		// first frame only.
		Host.Hold(tuslar);
		Kare(sayi);
		Host.Hold();
		return true;
	}
	static string Acik(GameObject nesne) { return nesne.activeInHierarchy ? "on" : "off"; }

	/// <summary>
	/// This passes over the null camera slot.
	/// </summary>
	static GameObject Gosterilen(GameObject[] nesneler) { return Array.Find(nesneler, n => n != null && n.activeInHierarchy); }

	static string Gorunen(GameObject[] nesneler)
	{
		GameObject gorunen = Gosterilen(nesneler);
		return gorunen == null ? "none" : gorunen.name;
	}

	// What the screen shows, and the state behind it.
	public static string Ekran()
	{
		// The result has six lines. Unsaved PlayerPrefs read 0, and force and torque show only
		// what the last frame's scripts applied, because the host clears them at the start of each
		// frame.
		CarPhysics f = Sahne.Fizik;
		Transform a = Sahne.Araba.transform;
		Rigidbody govde = Sahne.Araba.GetComponent<Rigidbody>();
		ChangeScreen ekran = UnityEngine.Object.FindObjectOfType<ChangeScreen>();
		// When the active view holds random-camera settings, its active random camera is named
		// instead, if there is one.
		GameObject kamera = Gosterilen(ekran.ChangeScreens);
		RanChangeCameraSettings rastgele = kamera == null ? null : kamera.GetComponent<RanChangeCameraSettings>();
		if (rastgele != null)
		{
			kamera = Gosterilen(rastgele.RandomCamera) ?? kamera;
		}
		Gorev gorev = UnityEngine.Object.FindObjectOfType<Gorev>();
		SpoilerSelectSystem spoiler = Sahne.Araba.GetComponent<SpoilerSelectSystem>();
		WheelSelectSystem jant = Sahne.Araba.GetComponent<WheelSelectSystem>();
		Color renk = f.chassis.GetComponent<Renderer>().material.color;
		Texture doku = jant.Wheel[0].GetComponent<Renderer>().material.mainTexture;
		// If both panels show, finished wins.
		string panel = gorev.FinishPanel.activeSelf ? "finished" : gorev.FailedPanel.activeSelf ? "failed" : "none";
		return string.Format(CultureInfo.InvariantCulture,
			"screen: view {0}, camera {1} at {2}, gear {3}, speed {4}, {5}, touch panel {6}, task panel {7}\n", ekran.ScreenText.text,
			kamera == null ? "none" : kamera.name, kamera == null ? "" : kamera.transform.position.ToString(), f.GearUIText.text, f.KmhUIText.text,
			gorev.TimeText.enabled ? gorev.TimeText.text : "time hidden", Gorunen(new[] { f.SteeringUI, f.ButtonUI, f.ButtonUIAutoGas }), panel) +
			string.Format(CultureInfo.InvariantCulture,
			"drive: mph {0:F1}, horizontal {1:F2}, vertical {2:F2}, torque RL {3:F0} RR {4:F0}, steer FL {5:F2} FR {6:F2}, wheel model {7:F0}, " +
			"brake torque {8:F0}, drag {9:F2}, grip {10:F3}\n", f.Mph, f.Horizontal, f.Vertical, f.WheelColliderRL.motorTorque,
			f.WheelColliderRR.motorTorque, f.WheelColliderFL.steerAngle, f.WheelColliderFR.steerAngle, f.SteeringWheel.transform.localEulerAngles.y,
			f.WheelColliderRR.brakeTorque, govde.drag, f.WheelColliderRR.sidewaysFriction.stiffness) +
			string.Format(CultureInfo.InvariantCulture,
			"dash: speed needle {0:F0}, rpm needle {1:F0}, engine pitch {2:F2} volume {3:F2}, wind volume {4:F2}\n",
			f.KMHNeedle.eulerAngles.z, f.RPMNeedle.eulerAngles.z, f.Engine.pitch, f.Engine.volume, f.Speed.volume) +
			string.Format(CultureInfo.InvariantCulture,
			"feedback: skid sound {0} volume {1:F1}, skid marks {2}, wheel smoke {3}, exhaust {4}, heavy exhaust {5}, backfire {6}, " +
			"lights: brake {7} reverse {8} head {9}, crash sound {10}, sparks {11}\n", f.Skid.enabled ? "on" : "off", f.Skid.volume, Acik(f.SkidPrefab),
			Sahne.Araba.GetComponentInChildren<EllipsoidParticleEmitter>().emit ? "on" : "off", f.NormalExhaustGas.emit ? "on" : "off",
			f.HeavyExhaustGas.emit ? "on" : "off", Acik(f.FireEffect), Acik(f.BrakeLights), Acik(f.BackLights), Acik(f.HeadLights),
			f.Crash.isPlaying ? "played" : "silent", GameObject.FindGameObjectsWithTag("Kivilcim").Length) +
			string.Format(CultureInfo.InvariantCulture,
			"body: position {0}, rotation {1}, force {2}, torque {3}, chassis lean {4}, camber FL {5:F2} FR {6:F2}, centre of mass {7}\n",
			a.position, a.eulerAngles, govde.GetAccumulatedForce(), govde.GetAccumulatedTorque(), f.chassis.transform.localEulerAngles,
			f.WheelColliderFL.transform.localEulerAngles.z, f.WheelColliderFR.transform.localEulerAngles.z, govde.centerOfMass) +
			string.Format(CultureInfo.InvariantCulture,
			"garage: car {0}, colour ({1:F2}, {2:F2}, {3:F2}) saved {4}, spoiler {5} saved {6}, wheels {7} saved {8}; " +
			"task: time {9:F2}, score {10}, checkpoint {11}, TaskLock {12}", UnityEngine.Object.FindObjectOfType<CarSelectSystem>().Level,
			renk.r, renk.g, renk.b, PlayerPrefs.GetInt("ColorBody"), Gorunen(spoiler.Spoilers), PlayerPrefs.GetInt("SpoilerBody"),
			doku == null ? "none" : doku.name, PlayerPrefs.GetInt("WheelBody"), gorev.Timer, gorev.Score, Gorunen(gorev.Collision),
			PlayerPrefs.GetInt("TaskLock"));
	}
}
