using UnityEngine;
using UnityEngine.UI;

public class FPSTest : MonoBehaviour
{
    //accum is the total frames per second accumulated
    private float accum = 0; //accumulated frame
    //frames will be the total number of frames per second
    private int frames = 0;
    //fpsRate will be the FPS that this script generates
    private float fpsRate = 0;
    //total time of game in seconds
    private float totalTime = 0;
	//updateInterval will update the FPS of the game for every 0.5 seconds 
    private float updateInterval = 0.5f;
    //how much time left for the next display update
    private float timeleft;
    // Use this for initialization
    void Start()
    {
        // Asks for 60 frames per second. The platform may still cap it lower.
        Application.targetFrameRate = 60;
        //copying the updateInterval to timeleft
        timeleft = updateInterval;
    }
    // Update is called once per frame
    void Update()
    {
        //decrease the remaining time by the time per frame in the game
        timeleft -= Time.deltaTime;
        // This adds the instant frame rate, scaled by the time scale. Averaging it over the frames
        // gives the value shown. For example, 30 frames at 1/60 s each in 0.5 s sum to 1800, and
        // 1800 / 30 = 60.
        accum += Time.timeScale / Time.deltaTime;
        //increases frames by 1 for every frame
        ++frames;

        //Interval ended - update GUI text and start new interval
        if (timeleft <= 0)
        {
            // display two fractional digits (f2 format)
            fpsRate = accum / frames;
            GetComponent<Text>().text = "FPS = " + fpsRate.ToString("f2");

            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }

    void checkFPSforEveryPlay()
    {
    }
}
