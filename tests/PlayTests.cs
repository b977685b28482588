/*
 * Exercises the player's controls in a loaded level: pausing, walking, mouse aiming, the manager's
 * remembered direction, and the Fire2 and Fire3 buttons. Each test sets simulated input, advances
 * frames and then checks time scale, transforms or fields on the single GameManager. The Escape
 * and Axes helpers advance one frame after their input, so its effect is visible before the next
 * assertion.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    static void Escape()
    {
        Input.PressKey("escape");
        Frames(1);
    }

    /// <summary>
    /// Both axes are set before the single frame, so each call is one frame of steady input;
    /// Axes(0, 0) stands for letting go of every key.
    /// </summary>
    static void Axes(float horizontal, float vertical)
    {
        Input.SetAxis("Horizontal", horizontal);
        Input.SetAxis("Vertical", vertical);
        Frames(1);
    }

    [Fact]
    public void EscapePausesAndResumesAndSoDoesTheResumeButton()
    {
        Level();
        var menu = One<Pause>().Canvas;
        Escape();
        Assert.Equal((0f, true, true), (Time.timeScale, menu.activeInHierarchy, Cursor.visible));
        Escape();
        Assert.Equal((1f, false, false), (Time.timeScale, menu.activeInHierarchy, Cursor.visible));
        // This pauses by key but resumes through the button, and the last escape shows that
        // pausing still works after a button resume.
        Escape();
        One<Pause>().Resume();
        Assert.Equal((1f, false, false), (Time.timeScale, menu.activeInHierarchy, Cursor.visible));
        Escape();
        Assert.Equal((0f, true), (Time.timeScale, menu.activeInHierarchy));
    }

    [Fact]
    public void VerticalWalksAlongTheFacingAndABeaconSoundsThePlayer()
    {
        Level();
        var player = At("Player");
        Input.SetAxis("Vertical", 1);
        Frames(10);
        // 10 frames of 0.02 s at moveSpeed 5, straight ahead.
        Assert.Equal(1f, player.position.z, 3);
        Assert.Equal(0f, player.position.x, 3);
        // This places a beacon 1.05 ahead of the player, and within two frames the player's audio
        // source has played exactly once.
        At("Beacon 1").position = player.position + new Vector3(0, 0, 1.05f);
        Frames(2);
        Assert.Equal(1, player.GetComponent<AudioSource>().timesPlayed);
    }

    [Fact]
    public void PlayerTurnsTowardsTheGroundUnderTheMouse()
    {
        // The mouse is placed before the level loads, and 100 frames give the player time to
        // finish turning.
        Input.mousePosition = new Vector3(564, 300, 0);
        Load("lvl_00");
        Frames(100);
        var player = At("Player");
        // That screen point lies over the ground point (10, 0, 0).
        Assert.True(player.forward.x > 0.999f);
        // The manager's LOOK rotation turns world forward towards +x as well, so it matches the
        // player's facing.
        Assert.True((GameManager.instance.LOOK * new Vector3(0, 0, 1)).x > 0.999f);
        // Above the horizon the ray meets no ground, so the player keeps its facing.
        Input.mousePosition = new Vector3(400, 5000, 0);
        Frames(10);
        Assert.True(player.forward.x > 0.999f);
    }

    [Fact]
    public void ManagerKeepsTheLastDirectionAfterTheKeysAreLetGo()
    {
        Level();
        var manager = GameManager.instance;
        Axes(-1, 1);
        Axes(0, 0);
        // After up-left and a release, right stays false and up stays true; the reversed input
        // then shows both flags follow the last non-zero direction.
        Assert.Equal((false, true), (manager.right, manager.up));
        Axes(1, -1);
        Axes(0, 0);
        Assert.Equal((true, false), (manager.right, manager.up));
    }

    [Fact]
    public void Fire2SpeedsThePlayerUpAndFire3SkipsToTheLastLevelKeepingItsManager()
    {
        Level();
        var manager = GameManager.instance;
        float alarm = manager.beaconamount;
        // The speed-up is checked after a button release and one frame.
        Input.ReleaseButton("Fire2");
        Frames(1);
        Assert.Equal((7f, 5.4f), (manager.moveSpeed, manager.dehbewegung));
        // 200 back, less this frame's 2 beacons × 0.5 × 0.02 s.
        Assert.Equal(alarm - 200 + 0.02f, manager.beaconamount, 3);
        Input.ReleaseButton("Fire3");
        Frames(2);
        // After Fire3 the scene is lvl_02, but the manager is the same object and the only one,
        // with its converted count reset to 0 of 3.
        Assert.Equal("lvl_02", Scene);
        Assert.Same(manager, One<GameManager>());
        Assert.Equal((0, 3), (manager.patientenkonvertiert, manager.maxpatienten));
    }
}
