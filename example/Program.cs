using System;
using System.Diagnostics;
using UnityEngine;

// Unity's player loop: each typed line is one frame, with the real time since the previous line as
// Time.deltaTime. The controller gets Update, then the line's button press, then the screen is printed.
GameController_CS game = new Scene().controller;
Stopwatch clock = Stopwatch.StartNew();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
    clock.Restart();
    game.SendMessage("Update");
    switch (line.Trim())
    {
        case "tap": game.OnButtonPressed(); break;
        case "next": if (game.winPanel.activeSelf) game.OnNextButtonPressed(); break;
        case "restart": if (game.losePanel.activeSelf) game.OnRestartButtonPressed(); break;
        case "leaderboard": game.OnLeaderboardPressed(); break;
        case "share": game.OnSharePressed(); break;
        case "": break;
        default: Console.WriteLine("commands: tap, next (on the win panel), restart (on the lose panel), leaderboard, share; an empty line lets time pass"); break;
    }
    Show();
}

void Show()
{
    Console.WriteLine($"target {game.timesToPressText.text} | button \"{game.pressButtonText.text}\" alpha {game.pressButtonText.color.a:0.##} scale {game.pressButtonImg.transform.localScale.x:0.##} | background {game.bgImage.sprite.name}"
        + (game.winPanel.activeSelf ? " | WIN " + game.winTimesText.text : "")
        + (game.losePanel.activeSelf ? " | LOSE " + game.loseTimesText.text : ""));
}
