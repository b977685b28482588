/*
 * Checks the level's rules: beacons filling the alarm, losing when it is full, converting
 * patients, how patients react to the player's strength, infected patients fighting doctors,
 * doctor chases and winning. Each test loads a level and moves objects by hand to make contact or
 * distance happen. It then advances frames and checks GameManager counters, component fields, bars
 * and the current scene. Convert puts a patient in contact with the player and returns its
 * transform for later checks.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>Moves the patient against the player at the origin.</summary>
    static Transform Convert(string patient)
    {
        var body = At(patient);
        body.position = new Vector3(0, 0, 0.9f);
        // One frame is enough for the contact to register, and the transform is returned so
        // callers can see where the push left it.
        Frames(1);
        return body;
    }

    [Fact]
    public void ActiveBeaconsFillTheAlarmUntilTouched()
    {
        Level();
        var manager = GameManager.instance;
        Assert.Equal(2, manager.activebeacons);
        float start = manager.beaconamount;
        Frames(50);
        // 2 beacons × 0.5 a second for 1 s.
        Assert.Equal(start + 1, manager.beaconamount, 3);
        // The transmitter bar shows the alarm as a fraction of 100.
        Assert.Equal(manager.beaconamount / 100, One<TrasmitterBar>().transmitting.fillAmount, 5);
        // A beacon moved onto the player is destroyed, and the fill rate halves to one beacon's
        // 0.5 a second.
        At("Beacon 1").position = At("Player").position;
        Frames(1);
        Assert.Null(GameObject.Find("Beacon 1"));
        Assert.Equal(1, manager.activebeacons);
        start = manager.beaconamount;
        Frames(50);
        Assert.Equal(start + 0.5f, manager.beaconamount, 3);
    }

    [Fact]
    public void FullAlarmLoses()
    {
        Level();
        // With two beacons, one frame adds 2 × 0.5 × 0.02 = 0.02 and pushes the alarm past 100.
        GameManager.instance.beaconamount = 99.999f;
        Frames(1);
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void TouchingAPatientConvertsItOnce()
    {
        Level();
        var manager = GameManager.instance;
        Assert.Equal((3, 3), (manager.patienten, manager.maxpatienten));
        var patient = Convert("Patient 2");
        Assert.Equal(2, manager.infectionPower);
        Assert.Equal((2, 1), (manager.patienten, manager.patientenkonvertiert));
        Assert.False(patient.GetChild(1).gameObject.activeInHierarchy);
        // Pushed away by 500 / mass 1 × 0.02², then a step back at 4 a second.
        Assert.Equal(0.9f + 0.2f + 0.08f, patient.position.z, 3);
        // The patient is moved away and then touched again, and the counts stay the same, so a
        // converted patient is only counted once.
        patient.position = new Vector3(0, 0, 5);
        Frames(1);
        Convert("Patient 2");
        Assert.Equal(2, manager.infectionPower);
        Assert.Equal((2, 1), (manager.patienten, manager.patientenkonvertiert));
    }

    [Fact]
    public void FromStrengthTwoNearPatientsBackAwayAndSoundWhenThePlayerComes()
    {
        Level();
        var patient = At("Patient 1");
        var sound = patient.GetChild(1).GetComponent<AudioSource>();
        // At the default strength a patient 3 away neither sounds nor moves.
        patient.position = new Vector3(-3, 0, 0);
        Frames(1);
        Assert.Equal(0, sound.timesPlayed);
        Assert.Equal(-3f, patient.position.x);
        GameManager.instance.infectionPower = 2;
        // At strength 2 the patient does not move at 8 away, but at 3 away it plays its sound once
        // and backs off beyond 3.05.
        patient.position = new Vector3(-8, 0, 0);
        Frames(1);
        Assert.Equal(-8f, patient.position.x);
        patient.position = new Vector3(-3, 0, 0);
        Frames(1);
        Assert.Equal(1, sound.timesPlayed);
        Assert.True(patient.position.magnitude > 3.05f);
    }

    [Fact]
    public void ConvertedPatientFollowsThePlayerAndStopsWithinFive()
    {
        Level();
        var look = At("Patient 2").GetChild(0).gameObject;
        Assert.False(look.activeInHierarchy);
        var patient = Convert("Patient 2");
        Assert.Equal("Infected", patient.gameObject.tag);
        Assert.True(look.activeInHierarchy);
        // 200 frames are 4 s, and the follower ends between 4.9 and 5 from the player.
        patient.position = new Vector3(0, 0, 10);
        Frames(200);
        Assert.InRange(Vector3.Distance(patient.position, At("Player").position), 4.9f, 5f);
    }

    [Fact]
    public void InfectedTurnsOnADoctorAndTouchingItCostsBoth()
    {
        Level();
        var patient = Convert("Patient 2");
        var infected = patient.GetComponent<InfectedScript>();
        var doctor = At("Arzt");
        var arzt = doctor.GetComponent<Arzt>();
        patient.position = new Vector3(0, 0, 8);
        // The doctor is 2.5 from the infected patient, and after one frame the patient's
        // followObject is that doctor.
        doctor.position = new Vector3(2.5f, 0, 8);
        Frames(1);
        Assert.Same(doctor.gameObject, infected.followObject);
        // With health at 1, a single touch brings it to 0 and the doctor is destroyed.
        arzt.curarztHealth = 1;
        float speed = arzt.arztMovementSpeed;
        doctor.position = patient.position + new Vector3(0.5f, 0, 0);
        Frames(1);
        // Unity's overloaded == reports a destroyed component as null, which a plain null check
        // would miss.
        Assert.True(infected == null);
        Assert.Equal(1.5f, GameManager.instance.infectionPower, 3);
        // 1.5 speed lost, then this frame's step of the chase.
        Assert.Equal(speed - 1.5f + 0.02f, arzt.arztMovementSpeed, 3);
        Assert.Equal(0, arzt.curarztHealth);
        Assert.Null(GameObject.Find("Arzt"));
    }

    [Fact]
    public void DoctorChasesWithinRangeSpeedingUpToSix()
    {
        Level();
        var doctor = At("Arzt");
        var arzt = doctor.GetComponent<Arzt>();
        Frames(10);
        // At 15 away the doctor stays still for 10 frames.
        Assert.Equal(new Vector3(0, 0, -15), doctor.position);
        doctor.position = new Vector3(0, 0, -9);
        Frames(1);
        // At 9 away the speed goes from 1 to 1.02 after one frame, and the doctor steps 1.02 ×
        // 0.02 towards the player.
        Assert.Equal(1.02f, arzt.arztMovementSpeed, 4);
        Assert.Equal(-9 + 1.02f * 0.02f, doctor.position.z, 4);
        for (int i = 0; i < 300; i++)
        {
            // The doctor is put back each frame so it stays in range; 300 frames at 0.02 each
            // would pass 6, so the speed is capped there.
            doctor.position = new Vector3(0, 0, -9);
            Frames(1);
        }
        Assert.Equal(6, arzt.arztMovementSpeed);
        doctor.position = new Vector3(0, 0, -15);
        Frames(1);
        // Once the doctor is out of range, the speed drops back to 1.
        Assert.Equal(1, arzt.arztMovementSpeed);
    }

    [Fact]
    public void DoctorTouchingThePlayerDrainsStrengthAndPushesThePlayer()
    {
        Level();
        At("Arzt").position = new Vector3(0, 0, -0.9f);
        // The touch begins, then lasts one frame: 5 a second for 0.02 s, and a push of 5000 / mass 1 × 0.02².
        Frames(2);
        Assert.Equal(0.9f, GameManager.instance.infectionPower, 3);
        Assert.Equal(2f, At("Player").position.z, 2);
    }

    [Fact]
    public void ConvertingEveryPatientWinsAndTheNextLevelsManagerTakesOver()
    {
        Level();
        var manager = GameManager.instance;
        Convert("Patient 1");
        // One of three converted fills the blood bar to a third.
        Assert.Equal(1 / 3f, One<PatientenBar>().blut.fillAmount, 4);
        Convert("Patient 2");
        Convert("Patient 3");
        Assert.Equal("GameOverGood", Scene);
        // Loading lvl_01 after a win brings a new manager with fresh counts, unlike the Fire3
        // skip, which keeps the old one.
        Load("lvl_01");
        Assert.NotSame(manager, GameManager.instance);
        Assert.Equal((3, 0), (GameManager.instance.maxpatienten, GameManager.instance.patientenkonvertiert));
        Assert.Equal("lvl_01", Scene);
    }
}
