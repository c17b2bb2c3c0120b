/*
 * Runs the splash sequence: the logo shows while ads stay hidden, then the video is prepared and
 * played with its audio. Five seconds later a start event goes to analytics, ads are shown and the
 * splash object destroys itself.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class SplashScreenPlay : MonoBehaviour
{
    public GameObject logo;
    public RawImage rawImage;
    public VideoPlayer videoPlayer;
    public AudioSource audioSource;
    public GameObject ads;
    private void Awake()
    {
        ads.SetActive(false);
        logo.SetActive(true);
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SplashPlayer());
    }

    IEnumerator SplashPlayer()
    {
        videoPlayer.Prepare();

        // The loop body runs at most once: if the player is not prepared yet, it waits two seconds
        // and breaks. Playback goes ahead after that single wait.
        while (!videoPlayer.isPrepared)
        {
            yield return new WaitForSeconds(2);
            break;
        }
        rawImage.texture = videoPlayer.texture;

        logo.SetActive(false);
        videoPlayer.Play();
        audioSource.Play();
        Invoke("bye",5);

    }
    public void bye()
    {
        Dictionary<string, object> eventParms = new Dictionary<string, object>();
        eventParms.Add("Start", 1);

        Analytics.CustomEvent("Game Start", eventParms);
        ads.SetActive(true);
        Destroy(gameObject);
    }

    public void ReloadScene()
    {
        // Loads build index 0, the first scene in the build settings.
        SceneManager.LoadScene(0);
    }
}
