using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 9 to 17. Seed 1 puts the key by Target1 and makes Clown4, ahead of Target1, evil and
// Clown1 innocent; seed 2 makes Clown4 innocent; seed 3 makes Clown1 evil.
public class GameTests
{
    /// <summary>
    /// Builds the common start of a game run: the seed, English, the chosen controls, two clicks on
    /// Play (the first opens the instructions, the second loads the Game scene, as the menu tests
    /// check) and a short wait, then the given commands, returning all the printed output.
    /// </summary>
    static string Play(bool bTouch, int seed, params string[] commands)
    {
        string[] start = { "seed " + seed, "click [gsFlagEnglish]", bTouch ? "click Touch screen" : "click Keyboard & Mouse", "click Play", "click Play", "wait 0.1" };
        return MenuTests.Run(start.Concat(commands).ToArray());
    }

    static string Line(string sObject)
    {
        // Matches the name followed by a space, so asking for Player does not return the
        // PlayerTouch line and the reverse; gives null when no object of that name is listed.
        return Program.Do("objects").Split('\n').FirstOrDefault(l => l.StartsWith(sObject + " "));
    }

    [Fact]
    public void SetUpAppliesSavedOptions()
    {
        // The two clicks at fixed points switch the Noise option off and set mouse sensitivity to
        // 0.5, which the options test shows as the label 15.00; the last command then checks that
        // one unit of mouse movement turns the player by those 15 degrees.
        string s = MenuTests.Run("click [gsFlagEnglish]", "click Keyboard & Mouse", "click Options", "click 1125 442", "click 936 265",
            "key Escape", "click Play", "click Play", "wait 0.1", "mouse 1 0");
        Assert.Contains("> sound music", s);
        // The off list names the effects that are disabled, so the saved Noise choice reaches the
        // game scene.
        Assert.EndsWith("rot (0.0, 15.0, 0.0) off: NoiseAndScratches, NoiseAndScratches, ScreenSpaceAmbientObscurance, ScreenSpaceAmbientObscurance", Line("Player"));
        Assert.Null(Line("PlayerTouch"));
        Assert.EndsWith("shown texEng", Line("Walltext"));
    }

    [Fact]
    public void DragLooksAndFreezesWhilePaused()
    {
        // On touch controls a drag of 480 pixels turns the view 90 degrees.
        Play(true, 1, "drag 480 0");
        Assert.Contains("rot (0.0, 90.0, 0.0)", Line("PlayerTouch"));
        Program.Do("key Escape");
        Program.Do("drag 480 0");
        Assert.Contains("rot (0.0, 90.0, 0.0)", Line("PlayerTouch"));
        Program.Do("key Escape");
        // A hold that starts unpaused and is released while paused must not turn the view; the
        // last drag proves it by adding exactly 90 degrees.
        Program.Do("hold 500 500");
        Program.Do("key Escape");
        Program.Do("release");
        Program.Do("key Escape");
        Program.Do("drag 480 0");
        Assert.Contains("rot (0.0, 180.0, 0.0)", Line("PlayerTouch"));
    }

    [Fact]
    public void WalkingToTargetsWaitsForHolsteredPistol()
    {
        // Touching a target walks the player there and hides that target; the pistol is drawn
        // after one second, while the player is still walking.
        Play(true, 1, "touch Target1", "wait 1", "click [gsPistol]");
        string sAt = Line("PlayerTouch");
        Assert.Contains("inactive", Line("Target1"));
        Program.Do("wait 1");
        // With the pistol out the player stops in place until it is put away again.
        Assert.Equal(sAt, Line("PlayerTouch"));
        Program.Do("click [gsPistolRemove]");
        Program.Do("wait 3");
        Assert.StartsWith("PlayerTouch (0.0, 0.0, 5.0)", Line("PlayerTouch"));
        Program.Do("touch Target2");
        // Picking a new target shows the previous one again.
        Assert.DoesNotContain("inactive", Line("Target1"));
        Assert.Contains("inactive", Line("Target2"));
    }

    [Fact]
    public void KeyPickedWithinReach()
    {
        // Seed 1 puts the key by Target1, so Fire1 from the start is out of reach and only works
        // after walking there.
        Assert.DoesNotContain("sound key", Play(false, 1, "key Fire1"));
        Assert.Contains("> sound key", Play(false, 1, "touch Target1", "wait 3", "key Fire1"));
        Assert.Contains("inactive", Line("KeyModel"));
        // The key appears in the interface one frame later, as a texture.
        Assert.Contains("texture texKey", Program.Do("wait 0.1"));
    }

    [Fact]
    public void EvilClownInSightStabs()
    {
        MenuTests.Run("seed 3", "click [gsFlagEnglish]", "click Keyboard & Mouse");
        // DontDestroyOnLoad keeps this Rigidbody through the scene load, so the Game scene holds a
        // Rigidbody besides the player's; the later check finds the player's one by name.
        Object.DontDestroyOnLoad(new GameObject("Crate").AddComponent<Rigidbody>());
        Program.Do("click Play");
        Program.Do("click Play");
        Program.Do("wait 0.1");
        Program.Do("touch Target1");
        Program.Do("wait 2.5");
        Assert.Contains("shown", Line("Clown1"));
        string s = Program.Do("wait 4");
        Assert.Contains("> sound acStab", s);
        Assert.Contains("texture texBlood", s);
        Assert.True(Engine.objects.First(g => g.name == "Player").GetComponent<Rigidbody>().useGravity);
        Program.Do("mouse 10 0");
        // After the stab, mouse movement no longer turns the player.
        Assert.Contains("rot (0.0, 0.0, 0.0)", Line("Player"));
    }

    [Fact]
    public void ShootingEvilAndInnocentClowns()
    {
        string s = Play(false, 1, "touch Target1", "wait 3", "key 1");
        Assert.Contains("> sound acPistolDraw", s);
        // The crosshair is drawn only once the drawing of the pistol has run for 0.6 seconds.
        Assert.DoesNotContain("texCrosshair", s);
        Assert.Contains("texture texCrosshair", Program.Do("wait 0.6"));
        s = Program.Do("key Fire1");
        Assert.Contains("> sound acShoot", s);
        Assert.DoesNotContain("ONE OF THEM", s);
        // Seed 1 makes Clown4 evil: the shot removes it and the game is not lost.
        Assert.Null(Line("Clown4"));

        // Seed 2 makes Clown4 innocent, and touch controls shoot through an on-screen SHOOT
        // button, which loses the game.
        s = Play(true, 2, "touch Target1", "wait 3", "click [gsPistol]", "wait 0.6");
        Assert.Contains("button SHOOT", s);
        Assert.Contains("YOU ARE ONE OF THEM NOW!", Program.Do("click SHOOT"));
    }

    [Fact]
    public void ExitFreesOnlyWithKey()
    {
        // Without the key, touching the exit only walks towards it and hides it like any target.
        Play(true, 1, "touch Exit");
        Assert.Contains("inactive", Line("Exit"));
        Program.Do("touch Key");
        Program.Do("touch Target1");
        Assert.Contains("You are free now.", Program.Do("touch Exit"));
    }

    [Fact]
    public void PauseShowsMenusAndQuitLeaves()
    {
        Play(false, 1, "touch Target1", "key Escape");
        string sAt = Line("Player");
        Program.Do("wait 1");
        Assert.Equal(sAt, Line("Player"));
        Assert.Contains("button Resume", Program.Do("click 1125 442"));
        Assert.Contains("off: NoiseAndScratches, NoiseAndScratches", Line("Player"));
        Program.Do("click 936 265");
        // Resume closes the pause menu, and the new sensitivity applies at once to the mouse.
        Assert.DoesNotContain("Resume", Program.Do("click Resume"));
        Program.Do("mouse 1 0");
        Assert.Contains("rot (0.0, 15.0, 0.0)", Line("Player"));

        Assert.Contains("button Quit", Play(true, 1, "touch Target1", "key Escape"));
        Program.Do("touch Target2");
        Assert.Contains("inactive", Line("Target1"));
        // Quit returns to the Menu scene and removes the music object.
        Assert.Contains("> scene Menu", Program.Do("click Quit"));
        Assert.Null(Line("Music"));
    }

    [Fact]
    public void PlayAgainAsksOnceThenReloads()
    {
        string s = Play(false, 2, "touch Target1", "wait 3", "key 1", "wait 0.6", "key Fire1", "click 5 5");
        // A click straight after losing does nothing; after a second it opens the IHS_Ad scene.
        Assert.DoesNotContain("scene IHS_Ad", s);
        Program.Do("wait 1");
        Assert.Contains("> scene IHS_Ad", Program.Do("click 5 5"));
        s = Program.Do("click NO");
        Assert.DoesNotContain("> open", s);
        Assert.Contains("> scene Game", s);
        Program.Do("touch Target1");
        Program.Do("wait 3");
        Program.Do("key 1");
        Program.Do("wait 0.6");
        Program.Do("key Fire1");
        Program.Do("wait 1");
        s = Program.Do("click 5 5");
        // The second loss reloads the game directly without asking again, and the music is not
        // started a second time.
        Assert.Contains("> scene Game", s);
        Assert.DoesNotContain("> sound music", s + Program.Do("wait 0.1"));

        // Taking the key and reaching the exit wins; the end screen then asks in Turkish, and EVET
        // opens the store link.
        MenuTests.Run("click [gsFlagTurkish]", "click Dokunmatik ekran", "click Oyna", "click Oyna", "wait 0.1", "touch Key", "touch Exit", "wait 1");
        Assert.Contains("button EVET", Program.Do("click 5 5"));
        Assert.Contains("> open https://play.google.com", Program.Do("click EVET"));
    }
}
