/// <summary>
/// Ad unit IDs the game asks the Android side for, and the character a reward video unlocks.
/// </summary>
public static class GlobalVariables
{
    public static int bannerID = 1;
    public static int exitInterstitialID = 2;
    /// <summary>
    /// Set when the video of a locked character is asked for; the Reward callback unlocks it.
    /// </summary>
    public static int characterToUnlock = 0;
}
