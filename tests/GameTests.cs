using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the singletons, PlayerPrefs and Console are not shared between parallel tests.
// Each test runs the game as the example builds it, with its own persistentDataPath.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance per test, so each test starts with no PlayerPrefs file, no
        // saved top and no screenshot.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    private static void Tap(GameController_CS game, int times)
    {
        for (int i = 0; i < times; i++)
        {
            game.OnButtonPressed();
        }
    }

    private static void Frame(GameController_CS game, float seconds)
    {
        Time.deltaTime = seconds;
        // SendMessage reaches the private Update, as the player loop would.
        game.SendMessage("Update");
    }

    // Taps, then lets the second run out, and returns what the stand-ins printed meanwhile.
    private static string Round(GameController_CS game, int taps)
    {
        // One whole-second frame after the taps ends the round, as the tenth-tap case below shows.
        return Printed(() =>
        {
            Tap(game, taps);
            Frame(game, 1f);
        });
    }

    private static string Printed(Action action)
    {
        StringWriter output = new StringWriter();
        // Console stays redirected after this returns; each call installs a fresh writer, so
        // earlier output is not returned.
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    [Fact]
    public void StartShowsTenForANewPlayerAndOneAboveTheSavedTarget()
    {
        GameController_CS game = new Scene().controller;
        Assert.Equal("10", game.timesToPressText.text);
        Assert.Equal("0", game.pressButtonText.text);

        PlayerPrefs.SetInt("top", 14);
        Assert.Equal("15", new Scene().controller.timesToPressText.text);
    }

    [Fact]
    public void TapsClickAndTheLabelFadesOutAtTheSeventh()
    {
        GameController_CS game = new Scene().controller;
        Assert.Contains("sound: click", Printed(() => Tap(game, 3)));
        Assert.Equal("3", game.pressButtonText.text);
        // Three taps leave the label at alpha 0.65; the seventh takes it to 0, and the eighth
        // shows 0 again while staying transparent.
        Assert.Equal(0.65f, game.pressButtonText.color.a);

        Tap(game, 4);
        Assert.Equal("7", game.pressButtonText.text);
        Assert.Equal(0f, game.pressButtonText.color.a);
        Tap(game, 1);
        Assert.Equal("0", game.pressButtonText.text);
        Assert.Equal(0f, game.pressButtonText.color.a);
    }

    [Fact]
    public void OnlyTheExactCountWinsAndTheRoundIsJudgedOnce()
    {
        // Both one under and one over the target of 10 lose, and the lose panel shows the count
        // tapped.
        foreach (int taps in new[] { 9, 11 })
        {
            GameController_CS loser = new Scene().controller;
            string printed = Round(loser, taps);
            Assert.True(loser.losePanel.activeSelf);
            Assert.Equal(taps.ToString(), loser.loseTimesText.text);
            Assert.Contains("sound: lose", printed);
            Assert.Contains("analytics: screen Lose", printed);
        }

        GameController_CS game = new Scene().controller;
        Tap(game, 9);
        Frame(game, 0.75f);
        Assert.Equal(0.25f, game.pressButtonImg.transform.localScale.x);
        Tap(game, 1);
        // After nine taps and 0.75 s the scale is 0.25; the tenth tap restarts the second, so the
        // round is judged only after the further 0.25 s below.
        Frame(game, 0.75f);
        Assert.False(game.winPanel.activeSelf);

        string won = Printed(() => Frame(game, 0.25f));
        Assert.True(game.winPanel.activeSelf);
        Assert.Equal("10", game.winTimesText.text);
        Assert.Equal(0f, game.pressButtonImg.transform.localScale.x);
        Assert.Equal(10, PlayerPrefs.GetInt("top"));
        Assert.Contains("sound: win", won);
        Assert.Contains("leaderboard taps: reported 10", won);
        Assert.Contains("analytics: screen 10", won);

        // Once judged, further taps and a full second print nothing, so the win is not reported
        // twice.
        Assert.Empty(Printed(() =>
        {
            Tap(game, 1);
            Frame(game, 1f);
        }));
    }

    [Fact]
    public void InterstitialShowsAfterEveryRoundFromTarget20()
    {
        PlayerPrefs.SetInt("top", 18);
        // A saved top of 18 gives target 19 and no ad; 19 gives target 20, where even a lost round
        // shows one.
        Assert.DoesNotContain("ad: interstitial", Round(new Scene().controller, 1));

        PlayerPrefs.SetInt("top", 19);
        GameController_CS game = new Scene().controller;
        Assert.Contains("ad: interstitial", Round(game, 1));
        // Restart keeps target 20, so the next round shows an ad again.
        game.OnRestartButtonPressed();
        Assert.Contains("ad: interstitial", Round(game, 1));
    }

    [Fact]
    public void NextRaisesTheTargetAndResetsTheButton()
    {
        GameController_CS game = new Scene().controller;
        Round(game, 10);
        game.OnNextButtonPressed();
        Assert.Equal("11", game.timesToPressText.text);
        Assert.Equal("0", game.pressButtonText.text);
        Assert.Equal(1f, game.pressButtonText.color.a);
        Assert.Equal(1f, game.pressButtonImg.transform.localScale.x);
        Assert.False(game.winPanel.activeSelf);
        // The background is picked from bgSprites, so only membership is checked.
        Assert.Contains(game.bgImage.sprite, game.bgSprites);

        Tap(game, 1);
        Assert.Equal("1", game.pressButtonText.text);
    }

    [Fact]
    public void RestartRetriesTheSameTarget()
    {
        GameController_CS game = new Scene().controller;
        Round(game, 3);
        game.OnRestartButtonPressed();
        Assert.Equal("10", game.timesToPressText.text);
        Assert.Equal("0", game.pressButtonText.text);
        Assert.False(game.losePanel.activeSelf);

        Tap(game, 1);
        Assert.Equal("1", game.pressButtonText.text);
    }

    [Fact]
    public void LeaderboardShowsTheWonScore()
    {
        // Top 10 makes the target 11; winning it reports 11 to the taps board.
        PlayerPrefs.SetInt("top", 10);
        GameController_CS game = new Scene().controller;
        Round(game, 11);
        Assert.Contains("taps best 11", Printed(game.OnLeaderboardPressed));
    }

    [Fact]
    public void ShareWritesTheScreenshotAndSharesIt()
    {
        GameController_CS game = new Scene().controller;
        string printed = Printed(game.OnSharePressed);
        // Exactly one png lands in this test's own directory, and its path appears in what was
        // shared.
        string screenshot = Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        Assert.Contains("share: Beat me on", printed);
        Assert.Contains(screenshot, printed);
    }
}
