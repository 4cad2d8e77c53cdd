using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the singletons, PlayerPrefs and Console are not shared between parallel tests.
public class GameTests
{
    public GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    [Fact]
    public void StartResumesOneAboveTheSavedTarget()
    {
        PlayerPrefs.SetInt("top", 14);
        GameController_CS game = new Scene().controller;
        Assert.Equal("15", game.timesToPressText.text);
        Assert.Equal("0", game.pressButtonText.text);
    }
}
