/*
 * Drives the two menu scenes and the timed scenes through the menu behaviours' public methods, the
 * Fire1 button and plain frames, and checks the scene that follows, the quit flag, the cursor and
 * the menu's enabled parts. After a method that loads a scene, a test runs a frame, since the load
 * happens at the frame's end.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static MonoBehaviour Menu() => Object.FindObjectsOfType<MonoBehaviour>().Single(b => b is StartMenu or MenuScript);

    [Theory]
    [InlineData("Startmenu")]
    [InlineData("GameOverGood")]
    public void MenuAsksBeforeQuitting(string scene)
    {
        // Hidden first, so the later assertion shows that the menu scene makes the cursor visible.
        Cursor.visible = false;
        Load(scene);
        // Dynamic, so StartMenu and MenuScript are both reached through the same member names.
        dynamic menu = Menu();
        Assert.False(menu.quitMenu.enabled);
        Assert.True(Cursor.visible);
        menu.ExitPress();
        Assert.True(menu.quitMenu.enabled);
        Assert.False(menu.startText.enabled || menu.exitText.enabled);
        menu.NoPress();
        Assert.False(menu.quitMenu.enabled);
        Assert.True(menu.startText.enabled && menu.exitText.enabled);
        menu.ExitGame();
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData("Startmenu", "StartLevel", "lvl_00")]
    [InlineData("Startmenu", "Options", "credits")]
    [InlineData("GameOverGood", "StartLevel", "lvl_01")]
    [InlineData("GameOverGood", "SkipLevel", "lvl_01")]
    [InlineData("GameOverGood", "MainMenu", "Startmenu")]
    [InlineData("GameOverGood", "Options", "credits")]
    public void MenuButtonLoadsItsScene(string scene, string button, string next)
    {
        Load(scene);
        var menu = Menu();
        menu.GetType().GetMethod(button).Invoke(menu, null);
        Frames(1);
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void QuitButtonQuits()
    {
        Load("Startmenu");
        One<Quit>().doquit();
        Assert.True(Application.quitRequested);
    }

    [Theory]
    [InlineData("GameOverGood", "credits")]
    [InlineData("credits", "Startmenu")]
    public void TimerChangesSceneAfterItsEndtimerButWaitsWhilePaused(string scene, string next)
    {
        Load(scene);
        Time.timeScale = 0;
        // With timeScale 0 each frame lasts 0 s, so 400 frames pass no time; then 240 frames make
        // 4.8 s, short of the endtimer of 5, and 20 more make 5.2 s.
        Frames(400);
        Assert.Equal(scene, Scene);
        Time.timeScale = 1;
        Frames(240);
        Assert.Equal(scene, Scene);
        Frames(20);
        Assert.Equal(next, Scene);
    }

    [Fact]
    public void Fire1AfterWinningStartsTheNextLevel()
    {
        Load("GameOverGood");
        Input.ReleaseButton("Fire1");
        Frames(1);
        Assert.Equal("lvl_01", Scene);
    }

    [Fact]
    public void NoStrengthLosesAndFire1ResetsTheManagerAndStartsOver()
    {
        Level();
        var manager = GameManager.instance;
        manager.infectionPower = 0;
        manager.beaconamount = 50;
        Frames(1);
        Assert.Equal("GameOver", Scene);
        Input.ReleaseButton("Fire1");
        Frames(1);
        Assert.Equal("lvl_00", Scene);
        // The manager read before the reload is checked, so the same instance outlives the scene
        // change with its values reset.
        Assert.Equal((1f, 0f, 0f), (manager.infectionPower, manager.beaconamount, manager.activebeacons));
        Assert.Equal((0, 0, 0), (manager.maxpatienten, manager.patienten, manager.patientenkonvertiert));
    }
}
