/*
 * Each test restarts the game through Baslat, optionally with a touch scheme, then feeds it
 * scripted input lines through Oyna and asserts on the CarPhysics fields and scene objects that
 * the base class exposes. An input line is either a count with optional held keys, such as "5 W
 * D", or a command: a click on a named handler, a forced speed, slip, tip or crash value, or
 * entering a trigger. Unity reports euler angles in the 0 to 360 range, so a negative rotation is
 * asserted as 360 minus its size. Baslat clears PlayerPrefs first, so the saved garage keys
 * reflect only the test's own input.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game does.
public class Isler : SahneTesti
{
	[Fact]
	public void KeyboardDrives()
	{
		Baslat();
		// Five steps holding W and D give full throttle and full right steer.
		Oyna("5 W D");
		Assert.Equal(600, Fizik.WheelColliderRL.motorTorque);
		Assert.Equal(600, Fizik.WheelColliderRR.motorTorque);
		// After five steps of D the front steer angle sits 4 * deltaTime short of the full
		// SteerAngle, compared to three decimals.
		Assert.Equal(Fizik.SteerAngle - 4 * Time.deltaTime, Fizik.WheelColliderFL.steerAngle, 3);
		Assert.Equal(Fizik.WheelColliderFL.steerAngle, Fizik.WheelColliderFR.steerAngle);
		// Full right steer turns the wheel model by -189 degrees, which Unity reports as 171.
		Assert.Equal(360 - 189, Fizik.SteeringWheel.transform.localEulerAngles.y, 2);
		Assert.False(Fizik.SteeringUI.activeSelf || Fizik.ButtonUI.activeSelf || Fizik.ButtonUIAutoGas.activeSelf);
	}

	[Fact]
	public void TouchSchemeZeroSteersWithTheWheel()
	{
		// Scheme 0 is the touch layout with the on-screen steering wheel, the only UI panel
		// expected to be active here.
		Baslat(0);
		Oyna("drag 100");
		Assert.Equal(0.5, Fizik.Horizontal, 3);
		// Horizontal 0.5 scales the same 189 degree lock seen with the keyboard: 94.5 degrees,
		// read back as 360 - 94.5.
		Assert.Equal(0.5 * 189, 360 - Fizik.SteeringWheel.transform.localEulerAngles.y, 2);
		// Releasing and waiting 20 steps lets the steer return to exactly 0 before the gas button
		// is pressed for four steps.
		Oyna("release", "20", "click AndroidControl.GasTrue", "4");
		Assert.Equal(0, Fizik.Horizontal);
		Assert.Equal(0.3, Bul<AndroidControl>().Vertical, 3);
		// The torque follows 0.24 of the 600 full-throttle value, not the 0.3 read from
		// AndroidControl.Vertical.
		Assert.Equal(0.24 * 600, Fizik.WheelColliderRL.motorTorque, 2);
		Assert.True(Fizik.SteeringUI.activeSelf);
		Assert.False(Fizik.ButtonUI.activeSelf || Fizik.ButtonUIAutoGas.activeSelf);
	}

	[Fact]
	public void TouchSchemeOneSteersWithButtons()
	{
		Baslat(1);
		Oyna("click AndroidControl.RightTrue", "4");
		// Four steps holding the right button raise Horizontal to 0.24, the same ramp that gas
		// showed in scheme 0.
		Assert.Equal(0.24, Fizik.Horizontal, 3);
		Assert.True(Fizik.ButtonUI.activeSelf);
		Assert.False(Fizik.SteeringUI.activeSelf || Fizik.ButtonUIAutoGas.activeSelf);
	}

	[Fact]
	public void TouchSchemeTwoGivesGasUnlessBack()
	{
		Baslat(2);
		// Scheme 2 supplies gas with no input at all; only pressing back turns it off and drives
		// Vertical to -1.
		Oyna("5");
		Assert.True(Fizik.Vertical > 0);
		Oyna("click AndroidControl.BackTrue", "20");
		Assert.Equal(-1, Fizik.Vertical);
		Assert.False(Bul<AndroidControl>().Gas);
		Assert.True(Fizik.ButtonUIAutoGas.activeSelf);
		Assert.False(Fizik.SteeringUI.activeSelf || Fizik.ButtonUI.activeSelf);
	}

	[Fact]
	public void DashboardShowsGearSpeedAndNeedles()
	{
		Baslat();
		Oyna("speed 20", "1");
		Assert.Equal("2", Fizik.GearUIText.text);
		// The speed text is zero-padded to three digits, so forced speed 20 shows as "052".
		Assert.Equal("052", Fizik.KmhUIText.text);
		Assert.Equal(1.6, Fizik.Engine.pitch, 3);
		Assert.Equal(360 - 78, Fizik.KMHNeedle.eulerAngles.z, 2);
		// The needle angle is -90 - pitch * 290, wrapped into 0 to 360: with pitch 1.6 that is
		// -554, read back as 166.
		Assert.Equal(Mathf.Repeat(-90 - 1.6f * 290, 360), Fizik.RPMNeedle.eulerAngles.z, 2);
		// Past the last entry the last gear holds.
		Fizik.GearRatio = new int[] { 20, 40 };
		Oyna("1");
		Assert.Equal("1", Fizik.GearUIText.text);
		Assert.Equal(2.6, Fizik.Engine.pitch, 3);
	}

	[Fact]
	public void CarFeedbackFollowsTheCar()
	{
		Baslat();
		// Before any input the car stands still, with brake lights on and the normal exhaust
		// emitting.
		Assert.True(Fizik.BrakeLights.activeSelf);
		Assert.True(Fizik.NormalExhaustGas.emit);
		Oyna("5 W");
		Assert.Equal(0.7, Fizik.Engine.volume, 3);
		Assert.True(Fizik.HeavyExhaustGas.emit);
		Assert.False(Fizik.BrakeLights.activeSelf);
		// Thirty idle steps drop the throttle before speed and slip are forced; slip 0.09 starts
		// the skid sound but not the smoke checked two lines down.
		Oyna("30", "speed 20", "slip 0.09");
		Assert.Equal(0.3, Fizik.Engine.volume, 3);
		Assert.Equal(52 / 150f, Fizik.Speed.volume, 3);
		Assert.False(Fizik.NormalExhaustGas.emit || Fizik.HeavyExhaustGas.emit);
		Assert.True(Fizik.Skid.enabled && Fizik.SkidPrefab.activeSelf);
		Assert.Equal(0.8, Fizik.Skid.volume, 3);
		// GetComponentInChildren returns only the first emitter, so this checks that smoke is
		// still off at slip 0.09 while it is on at 0.2 below.
		Assert.False(Sahne.Araba.GetComponentInChildren<EllipsoidParticleEmitter>().emit);
		Oyna("slip 0.2");
		Assert.All(Sahne.Araba.GetComponentsInChildren<EllipsoidParticleEmitter>(), duman => Assert.True(duman.emit));
		// Driving backwards with S lights the reverse lights, and zero slip silences and hides the
		// skid.
		Oyna("slip 0", "speed -5", "2 S");
		Assert.True(Fizik.BackLights.activeSelf);
		Assert.False(Fizik.Skid.enabled || Fizik.SkidPrefab.activeSelf);
	}

	[Fact]
	public void HandlingAppliesGripSteerAndForces()
	{
		Baslat();
		Oyna("speed 20", "slip 0.2", "tip 5", "5 W D");
		Assert.True(Fizik.WheelColliderRR.sidewaysFriction.stiffness < 2);
		Assert.True(Fizik.SteerAngle < 10);
		// The accumulated torque is turned into the car's local frame so that y is the yaw part
		// even though the car is tipped 5 degrees.
		Vector3 donme = Araba.InverseTransformDirection(Sahne.Araba.GetComponent<Rigidbody>().GetAccumulatedTorque());
		Assert.Equal(5000, donme.y, 0);
		Assert.True(Math.Abs(donme.z) > 1000);
		Assert.True(Sahne.Araba.GetComponent<Rigidbody>().GetAccumulatedForce().y < -19);
		// 359 means the chassis leans back one degree about x.
		Assert.Equal(359, Fizik.chassis.transform.localEulerAngles.x, 2);
		// The front wheels camber in opposite directions by 0.375 degrees, so FR reads 360 -
		// 0.375.
		Assert.Equal(0.375, Fizik.WheelColliderFL.transform.localEulerAngles.z, 3);
		Assert.Equal(360 - 0.375, Fizik.WheelColliderFR.transform.localEulerAngles.z, 3);
		Assert.Equal(-0.5, Sahne.Araba.GetComponent<Rigidbody>().centerOfMass.y, 3);
	}

	[Fact]
	public void TippedCarIsSetUprightOnlyWhenSlow()
	{
		Baslat();
		// At speed 10 a 120 degree roll is left alone for five steps.
		Oyna("speed 10", "tip 120", "5");
		Assert.Equal(120, Araba.eulerAngles.z, 2);
		// At a standstill a single step rights the car and places it at height 3.
		Oyna("speed 0", "1");
		Assert.Equal(0, Araba.eulerAngles.z, 2);
		Assert.Equal(3, Araba.position.y, 3);
	}

	[Fact]
	public void HardCrashPlaysSoundAndLeavesSparks()
	{
		Baslat();
		// A crash of strength 2 stays silent and leaves no sparks, while strength 5 plays the
		// sound and leaves sparks.
		Oyna("crash 2");
		Assert.False(Fizik.Crash.isPlaying);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Kivilcim"));
		Oyna("crash 5");
		Assert.True(Fizik.Crash.isPlaying);
		Vector3[] yerler = GameObject.FindGameObjectsWithTag("Kivilcim").Select(k => k.transform.position).ToArray();
		// The two sparks both sit at z 2, one at height 0 and one at height 1, in the order
		// FindGameObjectsWithTag returns them.
		Assert.Equal(new[] { 2f, 2f }, yerler.Select(y => y.z));
		Assert.Equal(new[] { 0f, 1f }, yerler.Select(y => y.y));
	}

	[Fact]
	public void GarageSavesTheCar()
	{
		Baslat();
		Oyna("click CarSelectSystem.Car3");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectCar"));
		Assert.Equal(3, Bul<CarSelectSystem>().Level);
		// Setting ResetSelect and running one step puts the selection back to car 0.
		Bul<CarSelectSystem>().ResetSelect = true;
		Oyna("1");
		Assert.Equal(0, Bul<CarSelectSystem>().Level);
	}

	[Fact]
	public void GarageColoursTheBody()
	{
		Baslat();
		Material boya = Fizik.chassis.GetComponent<Renderer>().material;
		Oyna("click ColorSelectSystem.ColorBody2");
		Assert.Equal(new Color(0.2636397f, 0, 0, 1), boya.color);
		// The C key steps from body colour 2 to the next one, which is saved as 3.
		Oyna("1 C", "1");
		Assert.Equal(3, PlayerPrefs.GetInt("ColorBody"));
		Assert.Equal(new Color(0, 0.1794233f, 0, 1), boya.color);
		Oyna("click ColorSelectSystem.ColorBody6", "1 C", "1");
		Assert.Equal(new Color(0.4577079f, 0.2922214f, 0f, 1), boya.color);
		Oyna("click ColorSelectSystem.ColorBody4");
		Sahne.Araba.GetComponent<ColorSelectSystem>().ResetColor = true;
		Oyna("1");
		Assert.Equal(0, PlayerPrefs.GetInt("ColorBody"));
	}

	[Fact]
	public void GarageShowsOneSpoiler()
	{
		Baslat();
		GameObject[] spoilerler = Sahne.Araba.GetComponent<SpoilerSelectSystem>().Spoilers;
		Oyna("click SpoilerSelectSystem.SpoilerBody4");
		// Exactly one of the first seven spoilers is shown: the clicked index 4.
		Assert.Equal(new[] { 4 }, Enumerable.Range(0, 7).Where(i => spoilerler[i].activeSelf));
		// The P key advances the spoiler from 4 to 5 and saves it.
		Oyna("1 P");
		Assert.Equal(5, PlayerPrefs.GetInt("SpoilerBody"));
		Assert.Equal(new[] { 5 }, Enumerable.Range(0, 7).Where(i => spoilerler[i].activeSelf));
		Sahne.Araba.GetComponent<SpoilerSelectSystem>().ResetSpoiler = true;
		Oyna("1");
		Assert.True(spoilerler[0].activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("SpoilerBody"));
	}

	[Fact]
	public void GaragePutsTexturesOnTheWheels()
	{
		Baslat();
		WheelSelectSystem jant = Sahne.Araba.GetComponent<WheelSelectSystem>();
		Oyna("click WheelSelectSystem.ColorBody5");
		// Assert.Same checks that every wheel holds the very Texture object from the Wheels array,
		// not an equal copy.
		Assert.All(jant.Wheel, teker => Assert.Same(jant.Wheels[5], teker.GetComponent<Renderer>().material.mainTexture));
		// The L key moves the wheel texture from 5 to 6 and saves it.
		Oyna("1 L");
		Assert.Equal(6, PlayerPrefs.GetInt("WheelBody"));
		Assert.All(jant.Wheel, teker => Assert.Same(jant.Wheels[6], teker.GetComponent<Renderer>().material.mainTexture));
		jant.ResetWheel = true;
		Oyna("1");
		Assert.All(jant.Wheel, teker => Assert.Same(jant.Wheels[0], teker.GetComponent<Renderer>().material.mainTexture));
	}

	[Fact]
	public void ChangePicCyclesTheViews()
	{
		Baslat();
		ChangeScreen ekran = Bul<ChangeScreen>();
		// The cycle starts at Drift on screen 1 and wraps after Normal on screen 0, so the sixth
		// entry is Drift again.
		string[] adlar = { "Drift", "Bonnet", "Random", "Free Cam", "Normal", "Drift" };
		int[] sira = { 1, 2, 3, 4, 0, 1 };
		for (int i = 0; i < adlar.Length; i++)
		{
			if (i > 0)
			{
				Oyna("click ChangeScreen.ChangePic");
			}
			Assert.Equal(adlar[i], ekran.ScreenText.text);
			Assert.Equal(new[] { sira[i] }, Enumerable.Range(0, 5).Where(k => ekran.ChangeScreens[k].activeSelf));
		}
	}

	[Fact]
	public void FollowCameraTrailsTheCar()
	{
		Baslat();
		Oyna("speed 10", "200");
		Transform kamera = Bul<ChangeScreen>().ChangeScreens[1].transform;
		// After 200 steps at speed 10 the camera trails 10 units behind in z and sits at height 5.
		Assert.Equal(Araba.position.z - 10, kamera.position.z, 3);
		Assert.Equal(5, kamera.position.y, 2);
		Vector3 bakis = kamera.rotation * Vector3.forward, yon = Araba.position - kamera.position;
		// Scaling by 1 / magnitude normalises the direction to the car, and a distance near 0
		// means the camera looks straight at it.
		Assert.Equal(0, Vector3.Distance(bakis, yon * (1 / yon.magnitude)), 3);
	}

	[Fact]
	public void RandomViewChangesCamerasEveryTenSeconds()
	{
		Baslat();
		// Two clicks from Drift reach Random.
		Oyna("click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic");
		GameObject[] kameralar = Bul<RanChangeCameraSettings>().RandomCamera;
		var gorulen = new System.Collections.Generic.HashSet<int>();
		bool serbest = false;
		// The loop runs until all four random cameras have been seen and the view has handed over
		// to Free Cam at least once, with a cap of 300 rounds.
		for (int i = 0; i < 300 && (gorulen.Count < 4 || !serbest); i++)
		{
			Oyna("500");
			if (Bul<ChangeScreen>().ScreenText.text == "Free Cam")
			{
				serbest = true;
				// Four clicks go from Free Cam through Normal, Drift and Bonnet back to Random.
				Oyna("click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic");
			}
			Assert.Equal("Random", Bul<ChangeScreen>().ScreenText.text);
			Assert.Single(kameralar, k => k.activeSelf);
			gorulen.Add(Array.FindIndex(kameralar, k => k.activeSelf));
		}
		Assert.Equal(4, gorulen.Count);
		Assert.True(serbest);
	}

	[Fact]
	public void FreeCameraHopsAndSwitchesToRandom()
	{
		Baslat();
		// Three clicks from Drift reach Free Cam.
		Oyna("click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic", "click ChangeScreen.ChangePic", "speed 30", "30");
		FreeCamera serbest = Bul<FreeCamera>();
		Vector3 yon = Araba.position - serbest.transform.position;
		Assert.Equal(0, Vector3.Distance(serbest.transform.forward, yon * (1 / yon.magnitude)), 3);
		Oyna("50");
		// Fifty steps later the free camera has moved to the z of its second target.
		Assert.Equal(serbest.Targets[1].transform.position.z, serbest.transform.position.z);
		// Ten steps at a time, for at most 1000 rounds, until the free camera hands the view back.
		for (int i = 0; i < 1000 && Bul<ChangeScreen>().ScreenText.text == "Free Cam"; i++)
		{
			Oyna("10");
		}
		Assert.Equal("Random", Bul<ChangeScreen>().ScreenText.text);
	}

	[Fact]
	public void TimedTaskCountsDownAndFails()
	{
		Baslat();
		Gorev gorev = Bul<Gorev>();
		Assert.Equal("Time: 60", gorev.TimeText.text);
		// Only the first of the three checkpoint colliders is active at the start.
		Assert.Equal(new[] { true, false, false }, gorev.Collision.Select(k => k.activeSelf));
		// Sixty seconds count down to "Time: 00" within 3010 steps and open the failed panel.
		Oyna("3010");
		Assert.Equal("Time: 00", gorev.TimeText.text);
		Assert.True(gorev.FailedPanel.activeSelf);
		// Once the task has failed, entering the first checkpoint scores nothing.
		Oyna("enter Kontrol0");
		Assert.Equal(0, gorev.Score);
		// Resetting and pressing TimerEnabled hide the panel, restore 60 seconds and hide the time
		// text.
		Oyna("click Gorev.Resetle", "click Gorev.TimerEnabled");
		Assert.False(gorev.FailedPanel.activeSelf);
		Assert.Equal(60, gorev.Timer, 0);
		Assert.False(gorev.TimeText.enabled);
		// ResetPositions brings the car back to z 0 after it has driven forward.
		Oyna("speed 10", "50", "speed 0", "click Gorev.ResetPositions");
		Assert.Equal(0, Araba.position.z, 3);
	}

	[Fact]
	public void CheckpointsScoreAndFinish()
	{
		Baslat();
		Gorev gorev = Bul<Gorev>();
		Oyna("enter Kontrol0");
		Assert.Equal(1, gorev.Score);
		// The first checkpoint adds five seconds: the timer rounds to 65.
		Assert.Equal(65, gorev.Timer, 0);
		Assert.True(Sahne.Kontroller[0].Sound.isPlaying);
		Oyna("1");
		// One step later the active collider moves on to the second checkpoint.
		Assert.Equal(new[] { false, true, false }, gorev.Collision.Select(k => k.activeSelf));
		// Passing the second checkpoint and then the finish plays the crowd, shows the finish
		// panel and saves TaskLock as 1.
		Oyna("enter Kontrol1", "enter Bitis");
		Assert.True(Sahne.Kontroller[2].People.isPlaying);
		Assert.True(gorev.FinishPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TaskLock"));
		float saat = gorev.Timer;
		Oyna("50");
		// The timer is frozen after the finish: 50 steps leave it exactly unchanged.
		Assert.Equal(saat, gorev.Timer);
	}
}
