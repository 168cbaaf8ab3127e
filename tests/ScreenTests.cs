/*
 * Walks the menu screens (title, story, controls, credits, pause, game over, win and the debug
 * menu) and asserts on the texts Host shows, the music clip and GuiManager's state. Opened
 * captures what a button prints to the console, which is how the link buttons are checked. Gui is
 * read again after each reload because a reload can replace the GuiManager.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : Fixture
{
    /// <summary>
    /// Console.Out is swapped for a StringWriter only while the commands run, and is put back
    /// before returning so that later output reaches the real console.
    /// </summary>
    static string Opened(params string[] commands)
    {
        TextWriter before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        Play(commands);
        Console.SetOut(before);
        return output.ToString();
    }

    [Fact]
    public void J1_TitleThenPadStartPlaysMusicAndOpensStory()
    {
        // Shown joins the screen texts with '|', so this pins down both the title's items and
        // their order.
        Assert.Equal("Black|Background|Gravity Array|Start|Credits|Controls|Version 1.2|GuruButton|Sound On", Shown);
        Play("tap Start");
        Assert.StartsWith("STORY|An enemy known as the Gigas", Shown);
        // Leaving the title also switches the GuiManager's clip to gameplay music and plays it.
        Assert.Equal("MusGameplay", Gui.audio.clip.name);
        Assert.True(Gui.audio.isPlaying);
    }

    [Fact]
    public void J2_ControlsAndBack()
    {
        Play("click Controls");
        Assert.Equal("Black|ControlsPicture|Controls|Back", Shown);
        Play("click Back");
        Assert.Contains("Gravity Array", Shown);
    }

    [Fact]
    public void J3_CreditsProfileAndMainMenu()
    {
        GuiManager first = Gui;
        // The profile button prints its link followed by a newline, and Main Menu reloads the
        // level, so a new GuiManager exists after one frame.
        Assert.Equal("http://composer.example/\n", Opened("click Credits", "click His Profile: http://composer.example/"));
        Assert.Contains("EXECUTIVE PRODUCER: Simon Hale", Shown);
        Play("click Main Menu", "wait 1");
        Assert.NotSame(first, Gui);
        Assert.Contains("Gravity Array", Shown);
    }

    [Fact]
    public void J4_SoundButtonTogglesOnTitleAndPause()
    {
        Play("click Sound On");
        // The toggle mutes by setting volume to 0 and relabels itself, and the same button on the
        // pause screen sets the volume back to 1.
        Assert.Equal(0, Gui.audio.volume);
        Assert.EndsWith("Sound Off", Shown);
        ToGameplay();
        Play("tap P", "click Sound Off");
        Assert.Equal(1, Gui.audio.volume);
        Assert.EndsWith("Sound On", Shown);
    }

    [Fact]
    public void J5_StudioButtonOpensStudio()
    {
        Assert.Equal("http://studio.example\n", Opened("click GuruButton"));
    }

    [Fact]
    public void J6_TutorialRunsFromStoryToGameplay()
    {
        Play("click Start", "click Start");
        // Two Start clicks pass the story and begin the tutorial at state 2, unpaused.
        Assert.Equal(2, Gui.iTutorialState);
        Assert.False(Gui.Paused);
        Assert.StartsWith("Hold Left Mouse for Collector", Shown);
        Play("wait 150", "hold Fire1", "touch Asteroid(Clone), Shield");
        // A caught asteroid advances to state 3, and Start or the ship touching the mine leaves it
        // there; only asteroids hitting the mine move on, and the second reaches state 5 and the
        // score display.
        Assert.Equal(3, Gui.iTutorialState);
        Assert.StartsWith("Release the button", Shown);
        Assert.True(Ship.KeysEnabled);
        Play("tap Start");
        Assert.Equal(3, Gui.iTutorialState);
        Play("release Fire1", "touch Tutorial Mine, HeroShip");
        Assert.Equal(3, Gui.iTutorialState);
        Play("touch Asteroid(Clone), Tutorial Mine");
        Assert.StartsWith("You can catch anything that's Red", Shown);
        Assert.True(Scroll.transform.position.x > 0.25f);
        Play("touch Asteroid(Clone), Tutorial Mine");
        Assert.Equal(5, Gui.iTutorialState);
        Assert.Equal("SCORE: 0", Shown);
    }

    [Fact]
    public void J7_PauseFreezesPlayAndResumes()
    {
        ToGameplay();
        Play("tap P");
        Vector3 camera = Scroll.transform.position, ship = Ship.transform.position;
        float timer = Main.Instance.AsteroidTimer;
        Play("axis Horizontal 1", "wait 20");
        Assert.StartsWith("Black|Paused|Resume|Main Menu", Shown);
        // While paused, 20 frames with the stick held move neither camera nor ship and leave the
        // asteroid timer alone.
        Assert.Equal(camera, Scroll.transform.position);
        Assert.Equal(timer, Main.Instance.AsteroidTimer);
        Assert.Equal(ship, Ship.transform.position);
        Play("click Resume", "wait 1");
        Assert.Equal("SCORE: 0", Shown);
        Play("tap P", "tap P", "wait 1");
        Assert.Equal("SCORE: 0", Shown);
        Play("tap P", "click Main Menu", "wait 1");
        Assert.Contains("Gravity Array", Shown);
    }

    [Fact]
    public void J8_ScoreAndAimMarker()
    {
        ToGameplay();
        Gui.scorecount = 250;
        Play("axis RHorizontal 0.5");
        // A right-stick value of 0.5 shows the aim marker and hides the cursor while 0.2 does
        // neither, so the threshold lies between them.
        Assert.Equal("SCORE: 250|AimMarker", Shown);
        Assert.False(UnityEngine.Screen.showCursor);
        Play("axis RHorizontal 0.2");
        Assert.Equal("SCORE: 250", Shown);
        Assert.True(UnityEngine.Screen.showCursor);
    }

    [Fact]
    public void J24_WinScreenAfterBossThenCreditsByPad()
    {
        ToGameplay();
        Play("touch HeroShip, Boss Trigger");
        Boss boss = GameObject.Find("DragonS(Clone)").GetComponent<Boss>();
        boss.Hp = 1;
        Gui.scorecount = 2500;
        Host.Touch(HeroShot(), boss.gameObject);
        Play("wait 210");
        Assert.Contains("You Win!", Shown);
        // Killing the boss adds 1000, so 2500 becomes a final score of 3500.
        Assert.Contains("You've unlocked the Dreambot 3000 Ship!|Thanks for playing|Final Score:3500|Credits", Shown);
        Play("tap Start");
        Assert.Equal(GuiManager.ScrState.STATE_CREDITS, Gui.Istate);
        Assert.False(Gui.audio.isPlaying);
    }

    [Fact]
    public void J25_DebugMenuWarpsScoresAndTimeScale()
    {
        Play("tap F12");
        Assert.True(Gui.Paused);
        Assert.StartsWith("Debug menu|Warp to Start", Shown.Substring(Shown.IndexOf("Debug menu")));
        Play("click Warp to Middle", "click Add To Score", "click Player Invincible");
        Assert.Equal(new Vector3(470, 0, 0), Ship.transform.position);
        // Warp to Middle puts the ship at x 470 and the camera 0.25 ahead of it at z -30, and Add
        // To Score leaves the score at 3000.
        Assert.Equal(new Vector3(470.25f, 0, -30), Scroll.transform.position);
        Assert.Equal(GuiManager.ScrState.STATE_GAMEPLAY, Gui.Istate);
        Assert.True(Ship.KeysEnabled);
        Assert.Equal(1, Scroll.StopState);
        Assert.Equal(3000, Gui.scorecount);
        Assert.True(Ship.DInvincible);
        Play("touch HeroShip, Boss Trigger", "click Cripple Boss");
        Assert.Equal(1, GameObject.Find("DragonS(Clone)").GetComponent<Boss>().Hp);
        Play("tap KeypadPlus", "tap KeypadPlus", "tap KeypadMinus");
        Assert.Equal(2, Time.timeScale);
        Play("tap Keypad0", "tap KeypadMinus");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J25_WarpToStartOnlyEndsTheTutorial()
    {
        Play("tap F12", "click Warp to Start");
        Assert.Equal(5, Gui.iTutorialState);
        Assert.Equal(GuiManager.ScrState.STATE_TITLE, Gui.Istate);
        Assert.Equal(0.25f, Scroll.transform.position.x);
        Assert.Equal(0, Scroll.StopState);
    }

    [Fact]
    public void J26_EasterEggOutlivesReloads()
    {
        Easteregg egg = Easteregg.Instance;
        egg.bDreambot3000 = true;
        Play("click Credits", "click Main Menu", "wait 1");
        // Reloading keeps the same Easteregg instance and its flag, and does not create a second
        // Easter Egg object.
        Assert.Same(egg, Easteregg.Instance);
        Assert.True(Easteregg.Instance.bDreambot3000);
        Assert.Equal(1, Count("Easter Egg"));
    }

    [Fact]
    public void ScreenDelays_GameOverAfter3sAndWinAfter4s()
    {
        Gui.Istate = GuiManager.ScrState.STATE_PRE_GAMEOVER;
        Play("wait 148");
        // Game over stays blank through 148 frames and appears by 152 with death music; the win
        // screen stays blank through 198 frames and appears by 202.
        Assert.Equal("", Shown);
        Play("wait 4");
        Assert.Contains("GAME OVER", Shown);
        Assert.Equal("MusDeath", Gui.audio.clip.name);
        Gui.Istate = GuiManager.ScrState.STATE_PRE_PLAYERWIN;
        Play("wait 198");
        Assert.Equal("", Shown);
        Play("wait 4");
        Assert.Contains("You Win!", Shown);
    }
}
