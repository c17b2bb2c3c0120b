// Stand-in for the ad service: prints the state it is asked for and that the banner is hidden;
// shows no ad. Compiled into the game (src/Game.csproj), as it reads the game's AdConstants.
using UnityEngine;

public class AdController : MonoBehaviour
{
    public void ChangeState()
    {
        System.Console.WriteLine("AdController.ChangeState: " + AdConstants.currentState);
    }

    public void HideBannerAd()
    {
        System.Console.WriteLine("AdController.HideBannerAd: banner hidden");
    }
}
