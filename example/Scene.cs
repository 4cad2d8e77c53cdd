using UnityEngine;
using UnityEngine.UI;

// The game's scene, built as Unity builds it from the scene file: the UI objects, the controller with
// its fields wired, the sound, leaderboard and ad objects, each sent Awake, then the controller Start.
public class Scene
{
    public GameController_CS controller = new GameController_CS
    {
        timesToPressText = new Text(),
        timesToPressTextShadow = new Text(),
        pressButtonText = new Text(),
        pressButtonTextShadow = new Text(),
        winPanel = new GameObject(),
        winTimesText = new Text(),
        losePanel = new GameObject(),
        loseTimesText = new Text(),
        pressButtonImg = new Image(),
        bgImage = new Image(),
        bgSprites = new[] { new Sprite { name = "bg1" }, new Sprite { name = "bg2" }, new Sprite { name = "bg3" } },
    };

    public Scene()
    {
        controller.winPanel.SetActive(false);
        controller.losePanel.SetActive(false);
        controller.bgImage.sprite = controller.bgSprites[0];

        new SoundsManager_CS
        {
            audioSource = new AudioSource(),
            clickClip = new AudioClip { name = "click" },
            winClip = new AudioClip { name = "win" },
            loseClip = new AudioClip { name = "lose" },
        }.SendMessage("Awake");
        new Social_CS { leaderboardId = "taps" }.SendMessage("Awake");
        new GoogleAds_CS { interstitialId = "interstitial" }.SendMessage("Awake");

        controller.SendMessage("Start");
    }
}
