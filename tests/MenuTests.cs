/*
 * Drives the language, input, main menu, instructions, credits, support and options pages by the
 * same text commands a user would type, checking the printed output, the saved preferences and the
 * image effects. Run starts the program and joins the output of every command, and GameTests
 * reuses it to reach the game scene. The stubbed engine keeps input, drawn controls and
 * preferences in static fields shared by every test, so the assembly attribute runs the tests one
 * at a time. Most tests start with Run and then send further commands to the same running program
 * through Program.Do.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Jobs 1 to 8 of shared/JOBS.md, typed into the start as a user would.
public class MenuTests
{
    public static string Run(params string[] commands)
    {
        // Program.Start's output comes first, then each command's output in order, so a test can
        // search the whole session as one string.
        return commands.Aggregate(Program.Start(), (s, c) => s + Program.Do(c));
    }

    [Fact]
    public void FlagSetsLanguageAndOpensInputPage()
    {
        Run("click [gsFlagTurkish]");
        Assert.True(A_Language.IsTurkish());
        // The input page is drawn only on the next frame, hence the short wait.
        Assert.Contains("button Dokunmatik ekran", Program.Do("wait 0.1"));
    }

    [Fact]
    public void InputPageStoresControlsAndLoadsMenu()
    {
        Run("click [gsFlagEnglish]");
        Assert.Contains("> scene Menu", Program.Do("click Touch screen"));
        // Touch screen is saved as 1 and Keyboard & Mouse as 0 under the same preference.
        Assert.Equal(1, PlayerPrefs.GetInt(CH_GameManager.PlayerPrefsMobileControls));
        Program.Do("key Escape");
        Program.Do("click [gsFlagEnglish]");
        Program.Do("click Keyboard & Mouse");
        Assert.Equal(0, PlayerPrefs.GetInt(CH_GameManager.PlayerPrefsMobileControls));
    }

    [Fact]
    public void EscapeGoesBackThenQuits()
    {
        Run("click [gsFlagEnglish]");
        Assert.True(Object.FindObjectOfType<UnityStandardAssets.ImageEffects.NoiseAndScratches>().enabled);
        Assert.Contains("[gsFlagTurkish]", Program.Do("key Escape"));
        // Escape first steps back from the input page to the flags, and a second Escape quits.
        Assert.Contains("> quit", Program.Do("key Escape"));
    }

    [Fact]
    public void MainMenuShowsBannerAndEscapeClosesIt()
    {
        string s = Run("click [gsFlagEnglish]", "click Keyboard & Mouse");
        Assert.Contains("> banner shown at Bottom", s);
        foreach (string item in new[] { "CLOWN / HOUSE", "Play", "Credits", "Support", "Options", "Version 1.0" })
        {
            // Drawn items print as the text followed by " @" and their position, so the space and
            // the @ keep a match from landing inside a longer text.
            Assert.Contains(" " + item + " @", s);
        }
        // The banner must be destroyed before the scene changes, and the order of these two lines
        // checks that.
        Assert.Contains("> banner destroyed\n> scene LanguageAndInput", Program.Do("key Escape"));
    }

    [Fact]
    public void InstructionsPageToFifthAndStartGame()
    {
        Run("click [gsFlagEnglish]", "click Keyboard & Mouse", "click Play", "click Next", "click Next", "click Next");
        string s = Program.Do("click Next");
        Assert.Contains("you lose the game", s);
        Assert.DoesNotContain("Next", s);
        // The fifth page has no Next button, so the command reports that no button matches.
        Assert.StartsWith("no button", Program.Do("click Next"));
        Program.Do("key Escape");
        Assert.Contains("lunatic clowns", Program.Do("click Play"));
        // Going back and pressing Play again starts the instructions from the first page; the
        // second Play loads the Game scene, whose first frame shows LOADING.
        Assert.Contains("> scene Game\n[Menu]\n  label LOADING", Program.Do("click Play"));
    }

    [Fact]
    public void CreditsTurnOnUpperClicksOnly()
    {
        Assert.Contains("PROGRAMMING", Run("click [gsFlagEnglish]", "click Keyboard & Mouse", "click Credits"));
        string s = Program.Do("click [gsFacebook]") + Program.Do("click [gsTwitter]");
        // The link buttons open their pages but leave the credits page showing.
        Assert.Contains("> open http://facebook.com/sampledev", s);
        Assert.Contains("> open http://twitter.com/sampledev", s);
        Assert.Contains("PROGRAMMING", s);
        // A click on the upper part of the screen turns to the next credits page, and one more
        // returns to the main menu.
        Assert.Contains("MODELS & TEXTURES", Program.Do("click 960 100"));
        Assert.Contains("Version 1.0", Program.Do("click 960 100"));
    }

    [Fact]
    public void SupportLinksAndBack()
    {
        Assert.Contains("texture texVeltatecLogo", Run("click [gsFlagEnglish]", "click Keyboard & Mouse", "click Support"));
        Assert.Contains("> open http://sampledev.example", Program.Do("click [gsWebsite]"));
        Assert.Contains("> open mailto://contact@sampledev.example", Program.Do("click [gsMail]"));
        Assert.Contains("Version 1.0", Program.Do("key Escape"));
    }

    [Fact]
    public void OptionsSaveAndShowSettings()
    {
        string s = Run("click [gsFlagEnglish]", "click Keyboard & Mouse", "click Options", "click 1125 442", "click 936 265");
        // The click at 1125 442 turns Noise off, stored as 0; the click at 936 265 sets
        // sensitivity to 0.5.
        Assert.Equal(0, PlayerPrefs.GetInt("Noise", 1));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Mouse Sensitivity"));
        Assert.Contains("> scene Menu", Program.Do("click Back"));
        Assert.False(Object.FindObjectOfType<UnityStandardAssets.ImageEffects.NoiseAndScratches>().enabled);
        s = Program.Do("click Options");
        Assert.Contains("label 15.00", s);
        // Reopening options shows the stored values: sensitivity as 15.00 and the noise toggle in
        // its off picture.
        Assert.Contains("[gsToggleOff] @1095,412", s);
        Program.Do("click 1125 442");
        Assert.Equal(1, PlayerPrefs.GetInt("Noise"));
        Assert.Contains("button Geri", Program.Do("click [gsTurkishOff]"));
        Assert.Contains("button Oyna", Program.Do("key Escape"));
        Program.Do("click Ayarlar");
        // Two clicks at the right end of the slider set it to its top value of 30.00 without
        // throwing.
        Program.Do("click 1235 265");
        s = Program.Do("click 1240 265");
        Assert.DoesNotContain("exception", s);
        Assert.Contains("label 30.00", s);
    }

    [Fact]
    public void LayoutScalesToOtherScreens()
    {
        Program.Start();
        // Only the width changes; the height stays 1080, and the flags are laid out for a 1440 by
        // 1080 screen.
        Screen.width = 1440;
        string s = Program.Do("wait 0.1");
        Assert.Contains("[gsFlagTurkish] @190,670 500x298", s);
        Assert.Contains("[gsFlagEnglish] @750,670 500x298", s);
    }
}
