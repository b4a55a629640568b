/*
 * Plays the game end to end through Play and Program. Each test clears saved progress and captured
 * output, boots to the start screen, sends tap and drag lines, steps frames, and checks the text
 * screen and the printed sounds, ads and links. Time is counted in frames at sixty per second.
 * Engine state is static and progress sits in one prefs file, so each test starts from Fresh or
 * Game, and the tests run one at a time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the game, played through the start's scenes as its screen shows them.
/// </summary>
public class GameTests
{
    [Fact]
    public void SplashOpensTheStartScreenAfterThreeSeconds()
    {
        Play.Fresh();
        Program.Boot();
        // A three-second wait is 180 frames, and the range admits 179 to 183 frames.
        Assert.InRange(Play.SecondsIn("LoadScene"), 2.98, 3.05);
        Program.Settle();
        Assert.StartsWith("== StartScene ==\nbuttons: play\n", Play.Screen);
    }

    [Fact]
    public void PlayClicksAndOpensTheSavedLevel()
    {
        Play.Fresh();
        // Saved levels count from zero, so 4 shows as level 5.
        Common.SetInt(Common.CURR_LEVEL, 4);
        Play.Start();
        Play.Said();
        Assert.Contains("level: 5 of 151", Play.Do("tap play"));
        Assert.Contains("Sound: click", Play.Said());
    }

    [Fact]
    public void GuideShowsOnTheFirstGameOnly()
    {
        Play.Fresh();
        Play.Start();
        Assert.Contains("panel: guide", Play.Do("tap play"));
        Play.Said();
        Assert.DoesNotContain("panel: guide", Play.Do("tap gotit"));
        Assert.Contains("Sound: click", Play.Said());
        // A second boot without Fresh reads the same prefs file, so the guide seen in the first
        // game stays seen.
        Play.Start();
        Assert.DoesNotContain("panel: guide", Play.Do("tap play"));
    }

    [Fact]
    public void LevelShowsItsGridMirroredAndItsClues()
    {
        string[] file = Play.LevelFile(6);
        string screen = Play.Game(6);
        Assert.Contains("level: 7 of 151", screen);
        // The seventh file line holds the clues, so c?t,?at shows as C_T _AT.
        Assert.Contains("\nclues: " + file[6].ToUpper().Replace('?', '_').Replace(',', ' ') + "\n", screen);
        // The file's first row stands at the bottom of the screen until a mirror turns it.
        string[] rows = file.Take(5).Select(r => r.Replace(",", "")).Reverse().ToArray();
        string[][] mirrors = { rows, rows.Reverse().ToArray() };
        // The screen may also turn the grid top to bottom, left to right or both, so any of the
        // four layouts passes.
        Assert.Contains(string.Join("/", Play.Grid()), mirrors.SelectMany(m => new[] { m, m.Select(r => new string(r.Reverse().ToArray())).ToArray() }).Select(m => string.Join("/", m)));
    }

    [Fact]
    public void DragMarksEachLetterWithAClickDrawsTheLineAndSpellsTheWord()
    {
        Play.Game(0);
        string[] grid = Play.Grid();
        Play.Said();
        // Hold presses one-based row,col cells in turn without releasing, so the path stays marked
        // on the screen.
        Program.Hold(new[] { "1,1", "2,2" });
        string screen = Play.Screen;
        Assert.Contains("\n1 [" + grid[0][0] + "]", screen);
        Assert.Contains("\n2  " + grid[1][0] + " [" + grid[1][1] + "]", screen);
        Assert.Contains("\nline: 1,1 2,2\n", screen);
        Assert.Contains("\nword: " + grid[0][0] + grid[1][1] + "\n", screen);
        Assert.Equal(2, Play.Said().Split("Sound: click").Length - 1);
    }

    [Fact]
    public void ALetterThatIsNoNeighbourOfTheLastIsPassedOver()
    {
        Play.Game(0);
        string[] grid = Play.Grid();
        // 3,3 lies two rows and two columns from 1,1, so it is skipped; 1,2 touches 1,1 and joins
        // the path.
        Program.Hold(new[] { "1,1", "3,3", "1,2" });
        string screen = Play.Screen;
        Assert.Contains("\nline: 1,1 1,2\n", screen);
        Assert.Contains("\nword: " + grid[0][0] + grid[0][1] + "\n", screen);
        Assert.Contains("\n3  " + grid[2][0] + "  " + grid[2][1] + "  " + grid[2][2] + " ", screen);
    }

    [Fact]
    public void ReleasingAnAnswerTakesItsClueSlotWithTheRightSoundAndClearsThePath()
    {
        Play.Game(0);
        string answer = Play.Answers(0)[1];
        Play.Said();
        // Cells searches the shown grid for a path of neighbours that spells the answer, written
        // as the drag line wants it.
        string screen = Play.Do("drag " + Play.Cells(answer));
        Assert.Contains(" " + answer + "(found)", screen);
        Assert.Contains("Sound: wrong", Play.Said());
        Assert.Contains("\nword: \nline:\n", screen);
        Assert.DoesNotContain("[", screen);
    }

    [Fact]
    public void AWrongWordClearsThePathAndChangesNoClue()
    {
        string before = Play.Game(0);
        Play.Said();
        // An unchanged screen means no slot was filled and the path was cleared on release.
        Assert.Equal(before, Play.Do("drag 1,1 1,2"));
        Assert.DoesNotContain("Sound: wrong", Play.Said());
    }

    [Fact]
    public void FinishingALevelSavesTheNextOpensTheSuccessPanelAndThenShowsAnAd()
    {
        Play.Game(0);
        string[] answers = Play.Answers(0);
        foreach (string answer in answers.SkipLast(1))
        {
            Play.Do("drag " + Play.Cells(answer));
        }
        // Play instead of Do leaves the frames to the test, so it can time the panel and the ad.
        Program.Play("drag " + Play.Cells(answers[^1]));
        while (!Play.Screen.Contains("panel: success"))
        {
            Engine.Frame();
        }
        // Finishing the first level saved index 1, the next one.
        Assert.Equal(1, Common.GetInt(Common.CURR_LEVEL));
        Assert.DoesNotContain("Ad: ", Play.Said());
        int frames = 0;
        while (!Play.Said().Contains("Ad: "))
        {
            Engine.Frame();
            frames++;
        }
        // The ad comes 9 or 10 frames after the panel: 0.14 and 0.17 seconds are 8.4 and 10.2
        // frames.
        Assert.InRange(frames / 60.0, 0.14, 0.17);
        Play.Do("drag " + Play.Cells(answers[0]));
        // With the panel open the drag gives no click, so the grid takes no letters.
        Assert.DoesNotContain("Sound: click", Play.Said());
    }

    [Fact]
    public void SuccessPanelRatesReplaysAndGoesOn()
    {
        Play.Game(0);
        Assert.Contains("buttons: next replay rate reset", Play.Finish(0));
        Play.Said();
        Play.Do("tap rate");
        Assert.Contains("Sound: click\nOpen URL: " + Common.linkStr, Play.Said());
        Assert.Contains("level: 1 of 151", Play.Do("tap replay"));
        Play.Finish(0);
        Assert.Contains("level: 2 of 151", Play.Do("tap next"));
    }

    [Fact]
    public void ResetOpensTheSameLevelAgainAfterTwoAndAHalfSeconds()
    {
        Play.Game(3);
        Program.Play("tap reset");
        // One frame lets the reset tap change the scene before the timing starts.
        Engine.Frame();
        Assert.Equal("ResetScene", Engine.scene);
        // Two and a half seconds is 150 frames, and the range admits 149 to 153.
        Assert.InRange(Play.SecondsIn("ResetScene"), 2.48, 2.55);
        Program.Settle();
        Assert.Contains("level: 4 of 151", Play.Screen);
    }

    [Fact]
    public void AfterTheLastLevelTheGameWrapsToTheFirst()
    {
        Assert.Contains("level: 151 of 151", Play.Game(150));
        Play.Finish(150);
        Assert.Contains("level: 1 of 151", Play.Do("tap next"));
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Play.Game(0);
        Play.Finish(0);
        // Start without Fresh keeps the prefs file, so the saved next level survives.
        Play.Start();
        Assert.Contains("level: 2 of 151", Play.Do("tap play"));
    }

    /// <summary>
    /// Five grid rows, then nine answers with cat twice, then their nine clues.
    /// </summary>
    const string NineAnswers = "C,A,T,S,U\nD,O,G,N,P\nE,E,E,E,E\nE,E,E,E,E\nE,E,E,E,E\ncat,cat,dog,sun,cog,tan,sat,pun,god\nc?t,?at,d?g,s?n,c?g,t?n,s?t,p?n,g?d\n";

    [Fact]
    public void AtMostEightCluesShow()
    {
        // Only the first eight clues show; the ninth, g?d, has no slot.
        Play.WithLevel(NineAnswers, () => Assert.Contains("\nclues: C_T _AT D_G S_N C_G T_N S_T P_N\n", Play.Game(0)));
    }

    [Fact]
    public void AnAnswerStandingTwiceTakesOneDragPerCopy()
    {
        Play.WithLevel(NineAnswers, () =>
        {
            Play.Game(0);
            // Each CAT drag fills the first CAT slot not yet found, which leaves the other slot
            // for a second drag.
            Assert.Contains("clues: CAT(found) _AT D_G", Play.Do("drag " + Play.Cells("CAT")));
            Assert.Contains("clues: CAT(found) CAT(found) D_G", Play.Do("drag " + Play.Cells("CAT")));
        });
    }
}
