/*
 * Checks the boundaries of the car's speed bands, limits and timers by forcing a speed or input on
 * each side of a threshold and asserting the branch taken. The same scripted input lines as the
 * other tests drive each case.
 */
using UnityEngine;
using Xunit;

// The rules that the game rests on: their bands, branches and error paths.
public class Kurallar : SahneTesti
{
	[Fact]
	public void GearAndPitchFollowTheSpeedBands()
	{
		Baslat();
		// Speed 5 is gear 0 and speed 25 is gear 3, each with its own pitch within its band.
		Oyna("speed 5", "1");
		Assert.Equal(0, Fizik.CurrentGear);
		Assert.Equal(1 + 13 / 20f, Fizik.Engine.pitch, 3);
		Oyna("speed 25", "1");
		Assert.Equal(3, Fizik.CurrentGear);
		Assert.Equal(1 + 5 / 30f, Fizik.Engine.pitch, 3);
	}

	[Fact]
	public void SteerAngleWidensSlowAndNarrowsFast()
	{
		Baslat();
		Oyna("100");
		Assert.Equal(Fizik.MinSteeringAngle, Fizik.SteerAngle);
		// The steer angle takes its time to move between the speed bands; the final check shows
		// that from High a drop to 20 restores Middle within two steps.
		Oyna("speed 20", "200");
		Assert.Equal(Fizik.MiddleSteeringAngle, Fizik.SteerAngle);
		Oyna("speed 30", "100");
		Assert.Equal(Fizik.MaxSteeringAngle, Fizik.SteerAngle);
		Oyna("speed 50", "100");
		Assert.Equal(Fizik.HighSteeringAngle, Fizik.SteerAngle);
		Oyna("speed 20", "2");
		Assert.Equal(Fizik.MiddleSteeringAngle, Fizik.SteerAngle);
	}

	[Fact]
	public void MotorTorqueIsCutAtMaxSpeedAndBackSpeed()
	{
		Baslat();
		// Forward torque stays at speed 57 and is cut at 58; reverse torque stays at -15 and is
		// cut at -16.
		Oyna("speed 57", "2 W");
		Assert.Equal(600, Fizik.WheelColliderRL.motorTorque);
		Oyna("speed 58", "2 W");
		Assert.Equal(0, Fizik.WheelColliderRR.motorTorque);
		Oyna("speed -15", "2 S");
		Assert.Equal(-600, Fizik.WheelColliderRL.motorTorque);
		Oyna("speed -16", "2 S");
		Assert.Equal(0, Fizik.WheelColliderRR.motorTorque);
	}

	[Theory]
	[InlineData(-1, "2 S", "2 Space S", "2 S")]
	[InlineData(1, "click AndroidControl.BrakeTrue", "click AndroidControl.HandBrakeTrue", "click AndroidControl.HandBrakeFalse")]
	public void HandbrakeWinsAndThePedalBrakesOnlyMovingForward(int sema, string pedal, string elFreni, string geri)
	{
		Baslat(sema);
		Oyna("speed 10", pedal);
		Assert.True(Fizik.Brake && Fizik.BrakeLights.activeSelf);
		Assert.False(Fizik.Smoke);
		Oyna(elFreni);
		Assert.True(Fizik.Brake && Fizik.Smoke && Fizik.BrakeLights.activeSelf);
		// Only the handbrake raises drag to 0.55 and applies BrakeTorgue to every wheel; driving
		// backwards returns drag to 0.05.
		Assert.Equal(0.55, Sahne.Araba.GetComponent<Rigidbody>().drag, 3);
		Assert.All(Sahne.Tekerler, teker => Assert.Equal(Fizik.BrakeTorgue, teker.brakeTorque));
		Oyna("speed -10", geri);
		Assert.False(Fizik.Brake);
		Assert.Equal(0, Fizik.WheelColliderFL.brakeTorque);
		Assert.Equal(0.05, Sahne.Araba.GetComponent<Rigidbody>().drag, 3);
	}

	[Fact]
	public void DriftGripFallsToItsFloorAndRecovers()
	{
		Baslat();
		// Below speed 20 slip leaves the grip at 2; at 20 it sinks over 400 steps to its floor of
		// 0.3.
		Oyna("speed 19", "slip 0.2", "10");
		Assert.Equal(2, Fizik.WheelColliderRR.sidewaysFriction.stiffness);
		Oyna("speed 20", "400");
		Assert.Equal(0.3, Fizik.WheelColliderFL.sidewaysFriction.stiffness, 3);
		// The handbrake sets the rear grip to 0.6, and releasing it leaves 0.305, which then
		// recovers to 2.
		Oyna("slip 0", "click AndroidControl.HandBrakeTrue");
		Assert.Equal(0.6, Fizik.WheelColliderRL.sidewaysFriction.stiffness, 3);
		Oyna("click AndroidControl.HandBrakeFalse");
		Assert.Equal(0.305, Fizik.WheelColliderRL.sidewaysFriction.stiffness, 3);
		Oyna("400");
		Assert.Equal(2, Fizik.WheelColliderFR.sidewaysFriction.stiffness);
	}

	[Fact]
	public void BackfireShowsThenHidesAfterAThirdOfASecond()
	{
		Baslat();
		// The backfire appears between steps 80 and 90 of full throttle, is gone after 20 more
		// steps and does not come back within the next 100.
		Oyna("80 W");
		Assert.False(Fizik.FireEffect.activeSelf);
		Oyna("10 W");
		Assert.True(Fizik.FireEffect.activeSelf);
		Oyna("20 W");
		Assert.False(Fizik.FireEffect.activeSelf);
		Oyna("100 W");
		Assert.False(Fizik.FireEffect.activeSelf);
	}

	[Fact]
	public void CheckpointEnteredOutOfTurnChangesNothing()
	{
		Baslat();
		Gorev gorev = Bul<Gorev>();
		// Entering checkpoints out of order scores nothing and plays nothing, while the timer
		// keeps running down.
		Oyna("enter Bitis", "enter Kontrol1");
		Assert.Equal(0, gorev.Score);
		Assert.True(gorev.Timer < 60);
		Assert.False(Sahne.Kontroller[1].Sound.isPlaying || Sahne.Kontroller[2].People.isPlaying);
		Assert.False(gorev.FinishPanel.activeSelf);
	}
}
