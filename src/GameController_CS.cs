/*
 * Runs a tap-counting round in which the player must press the button exactly the target number of
 * times, with each press restarting a short time window; the round ends when that window runs out.
 * OnButtonPressed counts presses, refreshes the timer and fades the on-button count. Update drains
 * the timer, shrinks the button image and calls Check once the timer reaches zero. Check shows the
 * win or lose panel and, on a win, saves the target under the "top" key that Start reads back. The
 * Next and Restart handlers reset the shared counter and timer so presses are accepted again, and
 * Next also raises the target by one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController_CS : MonoBehaviour
{
    public Text timesToPressText;
    public Text timesToPressTextShadow;

    public Text pressButtonText;
    public Text pressButtonTextShadow;

    public GameObject winPanel;
    public Text winTimesText;

    public GameObject losePanel;
    public Text loseTimesText;

    public Image pressButtonImg;

    public Image bgImage;
    public Sprite[] bgSprites;

    /// <summary>
    /// Target used when no "top" value has been saved yet.
    /// </summary>
    private int timeToPressStart = 10;
    /// <summary>
    /// Current target. Only Start and OnNextButtonPressed change it; Restart replays the same
    /// value.
    /// </summary>
    private int timeToPress = 10;

    private int pressedTimesCounter;

    /// <summary>
    /// Length in seconds of the window that every press restarts.
    /// </summary>
    private float secondsAvailable = 1f;
    /// <summary>
    /// Starting at 1 lets the very first press through the timer &gt; 0 gate in OnButtonPressed.
    /// Once it is 0, presses are blocked until Next or Restart refills it.
    /// </summary>
    private float timer = 1f;
    private bool playing;
    private bool restart;

    void Start()
    {
        // Resumes one above the last saved target; with nothing saved (-1) it starts at timeToPressStart.
        timeToPress = PlayerPrefs.GetInt("top", -1) + 1;
        if (timeToPress == 0)
        {
            timeToPress = timeToPressStart;
        }

        pressedTimesCounter = 0;

        timesToPressText.text = string.Empty + timeToPress;
        timesToPressTextShadow.text = timesToPressText.text;

        pressButtonText.text = "0";
        pressButtonTextShadow.text = pressButtonText.text;
    }

    void Update()
    {
        if (playing)
        {
            timer -= Time.deltaTime;
            float scale = 0;
            // Clearing playing here means Check runs only once per round, even though Update keeps
            // being called.
            if (timer <= 0f)
            {
                timer = 0f;
                playing = false;
                Check();
            }
            else
            {
                // Scale is the fraction of the window left. For example, with secondsAvailable 1
                // and timer 0.4 the scale is 0.4. At timeout it stays 0, so the button image is
                // shrunk away.
                scale = (1.0f / secondsAvailable) * timer;
            }        

            pressButtonImg.transform.localScale = new Vector3(scale, scale, 1.0f);
        }

    }

    public void OnButtonPressed()
    {
        // After a round ends the timer sits at 0, so extra taps on the button are ignored until a
        // reset handler sets it back to secondsAvailable.
        if (timer>0f)
        {
            if (!playing)
            {
                playing = true;
            }

            pressedTimesCounter++;


            // Each press refills the full window, so a round lasts until the player pauses longer
            // than secondsAvailable.
            timer = secondsAvailable;
            SoundsManager_CS.Instance.PlayClick();

            // Over the first seven presses the count's alpha falls from 0.75 to 0. From the eighth
            // press on, the text reads "0" and stays fully transparent, so the player cannot read
            // the real count.
            switch (pressedTimesCounter)
            {
                case 1:
                    pressButtonText.text = "1";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.75f);

                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 2:
                    pressButtonText.text = "2";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.7f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 3:
                    pressButtonText.text = "3";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.65f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 4:
                    pressButtonText.text = "4";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.60f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 5:
                    pressButtonText.text = "5";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.5f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 6:
                    pressButtonText.text = "6";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.25f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                case 7:
                    pressButtonText.text = "7";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.0f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
                default:
                    pressButtonText.text = "0";
                    pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        0.0f);
                    pressButtonTextShadow.color = pressButtonText.color;
                    pressButtonTextShadow.text = pressButtonText.text;
                    break;
            }
        }
        
    }

    private void Check()
    {
        // A win requires exact equality, so overshooting loses. For example, with a target of 12,
        // thirteen presses show the lose panel with 13.
        if (pressedTimesCounter == timeToPress)
        {
            winTimesText.text = string.Empty + timeToPress;
            winPanel.SetActive(true);
            SoundsManager_CS.Instance.PlayWin();

            // Start later resumes at this value plus one.
            PlayerPrefs.SetInt("top", timeToPress);
            Social_CS.Instance.ReportTotalScore(timeToPress);
            GoogleAnalytics.Instance.LogScreen(string.Empty + timeToPress);
        }
        else
        {
            loseTimesText.text = string.Empty + pressedTimesCounter;
            losePanel.SetActive(true);
            SoundsManager_CS.Instance.PlayLose();
            GoogleAnalytics.Instance.LogScreen("Lose");
        }

        // This is checked after either outcome, so the interstitial appears on every win or loss
        // once the target is 20 or more.
        if (timeToPress >= 20)
        {
            GoogleAds_CS.Instance.ShowInterstitial();
        }
    }

    /// <summary>
    /// Used from the win panel. The text alpha goes back to 1, while playing stays false until the
    /// first press of the next round.
    /// </summary>
    public void OnNextButtonPressed()
    {
        pressButtonText.text = "0";
        pressButtonText.color = new Color(
                        pressButtonText.color.r,
                        pressButtonText.color.g,
                        pressButtonText.color.b,
                        1f);
        pressButtonTextShadow.text = pressButtonText.text;
        pressButtonTextShadow.color = pressButtonText.color;
        timeToPress++;
        pressedTimesCounter = 0;
        timer = secondsAvailable;

        timesToPressText.text = string.Empty + timeToPress;
        timesToPressTextShadow.text = timesToPressText.text;

        pressButtonImg.transform.localScale = new Vector3(1f, 1f, 1f);
        winPanel.SetActive(false);

        // The int overload of Random.Range excludes its upper bound, so any index from 0 to
        // Length-1 can be picked. bgSprites needs at least one entry.
        bgImage.sprite = bgSprites[Random.Range(0, bgSprites.Length)];
    }
    /// <summary>
    /// Resets the round after a loss without changing timeToPress, so the same target is tried
    /// again.
    /// </summary>
    public void OnRestartButtonPressed()
    {
        pressButtonText.text = "0";
        pressButtonText.color = new Color(
                          pressButtonText.color.r,
                          pressButtonText.color.g,
                          pressButtonText.color.b,
                          1f);
        pressButtonTextShadow.text = pressButtonText.text;
        pressButtonTextShadow.color = pressButtonText.color;
        pressedTimesCounter = 0;
        timer = secondsAvailable;

        timesToPressText.text = string.Empty + timeToPress;
        timesToPressTextShadow.text = timesToPressText.text;

        pressButtonImg.transform.localScale = new Vector3(1f, 1f, 1f);
        losePanel.SetActive(false);

        bgImage.sprite = bgSprites[Random.Range(0, bgSprites.Length)];
    }

    public void OnLeaderboardPressed()
    {
        Social_CS.Instance.ShowLeaderboard();

    }

    public void OnSharePressed()
    {
        ShareScreenshotWithText();
    }


    public void ShareScreenshotWithText()
    {
        // This is the path where the coroutine below waits for the capture to appear.
        string screenShotPath = Application.persistentDataPath + "/" + "PumpItUp.png";

        // Removing the previous screenshot first keeps the polling loop from finding an old file
        // and sharing it before the new capture is written.
        if (System.IO.File.Exists(screenShotPath))
        {
            System.IO.File.Delete(screenShotPath);
        }
        string shareMessage = "Beat me on Pump It Up!\n";
        shareMessage += "https://play.google.com/store/apps/details?id=com.cyrevel.pumpitup";
        // The file is not written by the time this call returns, which is why sharing is deferred
        // to a coroutine.
        ScreenCapture.CaptureScreenshot("PumpItUp.png");
        

        StartCoroutine(delayedShare(screenShotPath, shareMessage));
    }

    IEnumerator delayedShare(string screenShotPath, string text)
    {
        // Polls every 0.05 seconds with no upper limit, so the share happens on the first check
        // after the file exists.
        while (!System.IO.File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(.05f);
        }

        // Sends the message text together with the screenshot, declared with the image/png type.
        NativeShare.Share(text, screenShotPath, string.Empty, string.Empty, "image/png", true, string.Empty);
    }
}
