/*
 * Registers itself as the shared Instance on Awake, so other code can play the click, win or lose
 * clip as a one-shot through one AudioSource.
 */
using UnityEngine;

public class SoundsManager_CS : MonoBehaviour
{
    public static SoundsManager_CS Instance;

    public AudioSource audioSource;
    public AudioClip clickClip;
    public AudioClip winClip;
    public AudioClip loseClip;

    void Awake()
    {
        Instance = this;
    }

    public void PlayClick()
    {
        audioSource.PlayOneShot(clickClip);
    }

    public void PlayWin()
    {
        audioSource.PlayOneShot(winClip);
    }

    public void PlayLose()
    {
        audioSource.PlayOneShot(loseClip);
    }
}
