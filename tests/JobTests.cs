/*
 * These tests drive the example through text commands with Do, then check the screen dump that
 * Host.Show returns, the values saved in PlayerPrefs and the Android calls written to the log.
 * Native stands in for the Android side by sending messages to the ZenvirixCMS object. Each test
 * starts from a fresh launch with an empty preferences file, so every choice starts at index zero.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the selection and play screens, as a user runs them in the example.
/// </summary>
public class JobTests : LaunchTest
{
    [Fact]
    public void FirstLaunchShowsIndexZeroOfEachWithTheClickBlockerOff()
    {
        // On a fresh launch, every list shows its first entry. The screen is also set never to
        // sleep.
        Assert.Contains("character: MonkMenu, alpha 1, video overlay off, play area alpha 1, play enabled\nbackground: BeachMenu\n"
            + "song: Ocean Waves\ntime: 5 minutes\nclick blocker: off", Host.Show());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void CharactersWrapAtBothEndsAndALockedOneIsDimmedAndCannotBePlayed()
    {
        // Going back from index 0 wraps to the saved index 2, Owl. Owl is still locked, so it is
        // dimmed, its video overlay is on and play is disabled.
        Assert.Contains("character: OwlMenu, alpha 0.5, video overlay on, play area alpha 0.3, play disabled", Do("prev character"));
        Assert.Equal(2, PlayerPrefs.GetInt("Character"));
        // Play does nothing for a locked character, and the dump still shows the selection screen.
        Assert.Contains("== CharacterSelect ==", Do("play"));
        // Going forward from index 2 wraps back to Monk at index 0.
        Assert.Contains("character: MonkMenu, alpha 1, video overlay off, play area alpha 1, play enabled", Do("next character"));
    }

    [Fact]
    public void DurationsShowMinutesWholeHoursOrEndlessAndWrap()
    {
        // Going back from index 0 wraps to index 5, which is shown as endless rather than a
        // length.
        Assert.Contains("time: endless", Do("prev time"));
        Assert.Equal(5, PlayerPrefs.GetInt("Time"));
        // Going forward from index 5 wraps to 5 minutes, and the later steps show hours once the
        // length reaches an hour. Two neighbouring durations both print as 1 hour.
        foreach (string label in new[] { "5 minutes", "45 minutes", "1 hour", "1 hour", "2 hours" })
        {
            // The newline ends the match, so a shorter label such as "1 hour" cannot match the
            // start of "1 hours".
            Assert.Contains("time: " + label + "\n", Do("next time"));
        }
    }

    [Fact]
    public void BackgroundsShowTheirMenuSpriteWrapAndAreSaved()
    {
        Assert.Contains("background: ForestMenu", Do("prev background"));
        Assert.Contains("background: BeachMenu", Do("next background"));
        // Going back and then forward returns to index 0, and that index is saved under "BG".
        Assert.Equal(0, PlayerPrefs.GetInt("BG"));
    }

    [Fact]
    public void SongsShowTheirTitleWrapAndAreSaved()
    {
        Assert.Contains("song: Rain", Do("next song"));
        Assert.Equal(1, PlayerPrefs.GetInt("Song"));
        // From Rain at index 1, two more steps wrap back to Ocean Waves.
        Assert.Contains("song: Ocean Waves", Do("next song", "next song"));
    }

    [Fact]
    public void PlayShowsTheChoiceWithTheTimerSetAndMusicPlaying()
    {
        // "next time" picks 45 minutes, so the timer starts at 00:45:00. The Beach background
        // shows its seat extra and Clouds behind the character, and the button offered is pause.
        Assert.Equal("== Play ==\nbackground: Beach, seat: BeachSeat, seat extra: on, shown: Clouds Monk\ntimer: 00:45:00\n"
            + "music: Ocean Waves, playing, volume slider: 0.5\nbutton shown: pause", Do("next time", "play"));
    }

    [Fact]
    public void ABackgroundWithoutAdditionShowsNoneAndEndlessPlaysWithNoCountdown()
    {
        // Forest has no seat extra and shows only the character. With endless time, after 2
        // seconds the timer still reads endless and the music keeps playing.
        Assert.Contains("seat: ForestSeat, seat extra: off, shown: Monk\ntimer: endless\nmusic: Ocean Waves, playing",
            Do("prev background", "prev time", "play", "wait 2"));
    }

    [Fact]
    public void TheCountdownTicksEachSecondAndStopsTheMusicAtZero()
    {
        // From 5 minutes, 3 seconds leave 297, shown as 00:04:57.
        Assert.Contains("timer: 00:04:57\nmusic: Ocean Waves, playing", Do("play", "wait 3"));
        // 297 more seconds bring the total to 300. The timer reaches zero, the music stops and the
        // button switches back to play.
        Assert.Contains("timer: 00:00:00\nmusic: Ocean Waves, stopped, volume slider: 0.5\nbutton shown: play", Do("wait 297"));
    }

    [Fact]
    public void PauseKeepsTheRemainingTimeAndAFinishedRunStartsAgainInFull()
    {
        // Pausing after 2 seconds freezes the timer at 00:04:58 for the next 5 seconds.
        Assert.Contains("timer: 00:04:58\nmusic: Ocean Waves, stopped", Do("play", "wait 2", "playpause", "wait 5"));
        // Resuming and waiting 1 second takes it to 00:04:57.
        Assert.Contains("timer: 00:04:57\nmusic: Ocean Waves, playing", Do("playpause", "wait 1"));
        // 297 seconds use up the rest. Play-pause after a finished run restarts the timer at the
        // full 00:05:00, not at zero.
        Assert.Contains("timer: 00:05:00\nmusic: Ocean Waves, playing", Do("wait 297", "playpause"));
    }

    [Fact]
    public void StopHaltsTheMusicAndTheCountdown()
    {
        // Stopping after 1 second freezes the timer at 00:04:59 for the next 3 seconds.
        Assert.Contains("timer: 00:04:59\nmusic: Ocean Waves, stopped, volume slider: 0.5\nbutton shown: play", Do("play", "wait 1", "stop", "wait 3"));
    }

    [Fact]
    public void BackFromPlaySavesTheVolumeAndReturnsToTheChoiceAndBackThereAsksForTheExitInterstitial()
    {
        // Back from Play keeps the 45-minute choice, asks whether interstitial 3 is available and
        // saves the slider value under "Volume".
        Assert.Contains("time: 45 minutes", Do("next time", "play", "volume 0.3", "back"));
        Assert.Equal(new[] { "IsInterstitialAvailable(3)" }, AndroidCalls());
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
        // A second back, from the selection screen, asks for exit interstitial 2.
        Do("back");
        Assert.Equal(new[] { "IsInterstitialAvailable(3)", "ShowExitInterstitial(2)" }, AndroidCalls());
    }

    [Fact]
    public void ASecondLaunchShowsTheChoiceVolumeAndUnlocksOfTheFirst()
    {
        // The video answer "Reward#4" unlocks the Owl selected here, so its choice survives the
        // relaunch.
        Do("prev character", "video");
        Native("VideoRewardStatus", "Reward#4");
        Do("prev background", "next song", "next time", "play", "volume 0.3", "back", "quit");
        Relaunch();
        Assert.Contains("character: OwlMenu, alpha 1, video overlay off, play area alpha 1, play enabled\nbackground: ForestMenu\n"
            + "song: Rain\ntime: 45 minutes", Host.Show());
        Assert.Contains("shown: Owl\ntimer: 00:45:00\nmusic: Rain, playing, volume slider: 0.3", Do("play"));
    }

    [Fact]
    public void TheRewardVideoUnlocksTheSelectedCharacter()
    {
        // Fox at index 1 is locked, so the video command asks for reward video 4.
        Do("next character", "video");
        Assert.Equal(new[] { "ShowVideoReward(4)" }, AndroidCalls());
        Native("VideoRewardStatus", "Ready#4");
        // "Ready#4" only sets the ready flag. The unlock comes with "Reward#4".
        Assert.True(ZenvirixCMS.videoRewardReady);
        Native("VideoRewardStatus", "Reward#4");
        Assert.Contains("character: FoxMenu, alpha 1, video overlay off, play area alpha 1, play enabled", Host.Show());
        // Unlocked indices are saved as a comma-ended list, and index 0 is there from the start.
        Assert.Equal("0,1,", PlayerPrefs.GetString("CharactersUnlocked"));
        Assert.Contains("shown: Clouds Fox", Do("play"));
        Relaunch();
        Assert.Contains("character: FoxMenu, alpha 1, video overlay off", Host.Show());
    }

    [Fact]
    public void AVideoNotReadyOpensThePopupWhichClosesAndDisableObjectTurnsOffAnActiveObject()
    {
        // "NotReady#4" opens the popup without any user action.
        Native("VideoRewardStatus", "NotReady#4");
        Assert.Contains("popup: \"Video not ready\" / \"Please try again later.\"", Host.Show());
        Assert.Contains("popup: closed", Do("close"));
        Transform canvas = GameObject.Find("Canvas").transform;
        Assert.False(canvas.Find("PopUp").gameObject.activeSelf);
        // DisableObject is called twice to check that it keeps ClickBlocker off and does not
        // toggle it back on.
        canvas.Find("PopUp").GetComponent<Menu>().DisableObject("ClickBlocker");
        canvas.Find("PopUp").GetComponent<Menu>().DisableObject("ClickBlocker");
        Assert.False(canvas.Find("ClickBlocker").gameObject.activeSelf);
    }
}
