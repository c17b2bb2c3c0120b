/// <summary>
/// The ad state that AdController shows, the store id, and whether the banner shows in a match.
/// </summary>
public class AdConstants
{
    public enum States { OnPause, OnMoreGames, OnHalfSummaryMenu, OnPlaying }

    public static States currentState;
    public const string packageName = "com.boxing.champions";
    public static int shouldBannerShowInMatch;
}
