/*
 * Keeps one persistent manager that holds the chosen background, character, song and session time,
 * drives the selection and play screens, and stores the choices in PlayerPrefs. Awake keeps the
 * first instance across scene loads and restores the saved indices through LoadData. Each Change
 * method steps one index with wrap-around, rewrites the matching selection UI found by hierarchy
 * path under "Canvas", and saves that index. The two scene-load callbacks repaint their screen
 * from the current indices and then remove themselves from sceneLoaded; the play callback also
 * assigns the clip, sets the timer and starts playback. The countdown runs as a coroutine that is
 * started and stopped by name, and it stops the music when it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
[System.Serializable]
public class Background
{
    public string Title;
    public Sprite background;
    public Sprite seat;
    public Sprite menuSprite;
    /// <summary>
    /// Name of a child under the play body that is activated when this background is used; an empty
    /// value activates nothing.
    /// </summary>
    public string upperPartAddition;
}
[System.Serializable]
public class Song
{
    public string Title;
    public AudioClip clip;
}
[System.Serializable]
public class Character
{
    public string characterName;
    public Sprite characterBaseSprite;
    public Sprite characterMenuSprite;
    /// <summary>
    /// Child of the play body that is activated for this character when the play scene loads.
    /// </summary>
    public string nameInHierarchy;
    /// <summary>
    /// Set from saved data or UnlockCharacter; a locked character dims the preview and disables the
    /// play button.
    /// </summary>
    public bool unlocked;
    public string unlockVideoPath;
}

public class GameManager : MonoBehaviour
{
    public static GameManager Instance = null;
    /// <summary>
    /// Indices into the lists below; Awake calls LoadData, which replaces these initial values with
    /// saved ones or with 0.
    /// </summary>
    int selectedBackground = 0;
    public int selectedCharacter = 2;
    int selectedSong = 1;
    int selectedTime = 2;

    /// <summary>
    /// Remaining countdown in seconds; 0 tells PlayPauseMusicAndTimer to reload it from the
    /// selected time.
    /// </summary>
    int timer;

    public List<Background> backgroundList;
    public List<Character> characters;
    public List<Song> songs;
    /// <summary>
    /// Session lengths in minutes; -1 stands for endless and is shown as "endless".
    /// </summary>
    public List<int> times;

    /// <summary>
    /// The first instance becomes Instance and survives scene loads, and later copies destroy their
    /// GameObject. Screen sleep is turned off and the saved choices are loaded.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        LoadData();
    }

    /// <summary>
    /// -1 steps back and any other value steps forward, wrapping at both ends; with 4 characters,
    /// stepping back from 0 gives 3. The list must not be empty.
    /// </summary>
    public void ChangeCharacter(int direction)
    {
        GameObject canvas = GameObject.Find("Canvas");
        if(direction == -1)
        {
            selectedCharacter--;
            if(selectedCharacter == -1)
            {
                selectedCharacter = characters.Count - 1;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().sprite = characters[selectedCharacter].characterMenuSprite;
        }
        else
        {
            selectedCharacter++;
            if (selectedCharacter == characters.Count)
            {
                selectedCharacter = 0;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().sprite = characters[selectedCharacter].characterMenuSprite;
        }

        // A locked character shows the overlay under the preview, sets the preview to half alpha
        // and the play button's first child to 0.3, and makes the button non-interactable; an
        // unlocked one restores full alpha and interactivity. The same block runs in
        // LoadSelectionScreenCallBack.
        if(characters[selectedCharacter].unlocked == false)
        {
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star/VideoImage").gameObject.SetActive(true);
            Color color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color;
            color.a = 0.5f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color = color;
            color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color;
            color.a = 0.3f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color = color;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetComponent<Button>().interactable = false;
        }
        else
        {
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star/VideoImage").gameObject.SetActive(false);
            Color color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color;
            color.a = 1f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color = color;
            color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color;
            color.a = 1f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color = color;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetComponent<Button>().interactable = true;
        }
        
        // Only the selected index is saved here; the unlocked list is written by SaveCharacters.
        SaveCharacter();
    }

    /// <summary>
    /// Wraps like ChangeCharacter and builds the label from minutes: 30 gives "30 minutes", 60
    /// gives "1 hour", 120 gives "2 hours". Once hours is at least 1, leftover minutes are not
    /// shown, so 90 gives "1 hour".
    /// </summary>
    public void ChangeTime(int direction)
    {
        GameObject canvas = GameObject.Find("Canvas");
        if (direction == -1)
        {
            selectedTime--;
            if (selectedTime == -1)
            {
                selectedTime = times.Count - 1;
            }
            int hours = times[selectedTime] / 60;
            int minutes = times[selectedTime] % 60;
            string timeText = string.Empty;
            if (hours == 0)
            {
                timeText = minutes.ToString() + " minutes";
            }
            else if(hours > 1)
            {
                timeText = hours.ToString() + " hours";
            }
            else
            {
                timeText = hours.ToString() + " hour";
            }

            // In C#, -1 / 60 is 0 and -1 % 60 is -1, so the branch above yields "-1 minutes"
            // before this line replaces it.
            if(times[selectedTime] == -1)
            {
                timeText = "endless";
            }
            
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseTime/TimeCount").GetComponent<Text>().text = timeText;
        }
        else
        {
            selectedTime++;
            if (selectedTime == times.Count)
            {
                selectedTime = 0;
            }
            int hours = times[selectedTime] / 60;
            int minutes = times[selectedTime] % 60;
            string timeText = string.Empty;
            if (hours == 0)
            {
                timeText = minutes.ToString() + " minutes";
            }
            else if (hours > 1)
            {
                timeText = hours.ToString() + " hours";
            }
            else
            {
                timeText = hours.ToString() + " hour";
            }
            
            if (times[selectedTime] == -1)
            {
                timeText = "endless";
            }
            
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseTime/TimeCount").GetComponent<Text>().text = timeText;
        }

        SaveTime();
    }

    /// <summary>
    /// Same wrap-around as the other selectors; only the menu thumbnail changes here, and the
    /// play-screen sprites are applied in LoadPlayScreenCallBack.
    /// </summary>
    public void ChangeBackground(int direction)
    {
        GameObject canvas = GameObject.Find("Canvas");
        if (direction == -1)
        {
            selectedBackground--;
            if (selectedBackground == -1)
            {
                selectedBackground = backgroundList.Count - 1;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseBackground").GetComponent<Image>().sprite = backgroundList[selectedBackground].menuSprite;
        }
        else
        {
            selectedBackground++;
            if (selectedBackground == backgroundList.Count)
            {
                selectedBackground = 0;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseBackground").GetComponent<Image>().sprite = backgroundList[selectedBackground].menuSprite;
        }

        SaveBg();
    }

    /// <summary>
    /// Wraps like the other selectors and shows the title; the clip itself is assigned when the
    /// play scene loads.
    /// </summary>
    public void ChangeSong(int direction)
    {
        GameObject canvas = GameObject.Find("Canvas");
        if (direction == -1)
        {
            selectedSong--;
            if (selectedSong == -1)
            {
                selectedSong = songs.Count - 1;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseMusic/SongTitle").GetComponent<Text>().text = songs[selectedSong].Title;
        }
        else
        {
            selectedSong++;
            if (selectedSong == songs.Count)
            {
                selectedSong = 0;
            }
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseMusic/SongTitle").GetComponent<Text>().text = songs[selectedSong].Title;
        }

        SaveSong();
    }

    /// <summary>
    /// id is an index into characters; SaveData writes every stored value, including the
    /// comma-terminated unlock list.
    /// </summary>
    public void UnlockCharacter(int id)
    {
        characters[id].unlocked = true;
        SaveData();
    }

    /// <summary>
    /// Started by name in TimerStart. Each pass waits one second, decrements timer and rewrites the
    /// label as HH:MM:SS, so 3725 seconds left shows "01:02:05". Leaving the loop at 0 stops the
    /// music and resets the buttons through StopMusicAndTimer.
    /// </summary>
    public IEnumerator Timer()
    {
        while(timer > 0)
        {
            yield return new WaitForSeconds(1);
            timer--;
            int hours = timer / 3600;
            int minutes = (timer % 3600) / 60;
            int seconds = timer % 60;
            string timeText = string.Empty;
            if(hours < 10)
            {
                timeText += "0" + hours.ToString() + ":";
            }
            else
            {
                timeText += hours.ToString() + ":";
            }
            if (minutes < 10)
            {
                timeText += "0" + minutes.ToString() + ":";
            }
            else
            {
                timeText += minutes.ToString() + ":";
            }
            if (seconds < 10)
            {
                timeText += "0" + seconds.ToString();
            }
            else
            {
                timeText += seconds.ToString();
            }

            GameObject.Find("Canvas").transform.Find("Play/AnimationHolder/Body/Timer/TimerText").GetComponent<Text>().text = timeText;
        }

        StopMusicAndTimer();
    }

    /// <summary>
    /// Chooses its branch from the AudioSource's playing state. Pausing keeps timer, so a resume
    /// continues from where it stopped. Starting with timer at 0 reloads the full selected length
    /// first. An endless choice plays music without starting the countdown.
    /// </summary>
    public void PlayPauseMusicAndTimer()
    {
        GameObject canvas = GameObject.Find("Canvas");
        AudioSource source =  GameObject.Find("SongSource").GetComponent<AudioSource>();

        if (source.isPlaying)
        {
            source.Pause();
            canvas.transform.Find("Play/AnimationHolder/Body/PlayButton(Unpause)").gameObject.SetActive(true);
            canvas.transform.Find("Play/AnimationHolder/Body/PauseButton").gameObject.SetActive(false);
            TimerStop();
        }
        else
        {
            if(timer == 0)
            {
                TimerSet(times[selectedTime]);
            }

            canvas.transform.Find("Play/AnimationHolder/Body/PlayButton(Unpause)").gameObject.SetActive(false);
            canvas.transform.Find("Play/AnimationHolder/Body/PauseButton").gameObject.SetActive(true);
            source.Play();
            if (times[selectedTime] != -1)
            {
                TimerStart();
            }
        }
    }

    /// <summary>
    /// Leaves timer unchanged; after a full countdown it is 0, so the next play press reloads the
    /// selected length.
    /// </summary>
    public void StopMusicAndTimer()
    {
        GameObject canvas = GameObject.Find("Canvas");
        AudioSource source = GameObject.Find("SongSource").GetComponent<AudioSource>();
        source.Stop();
        canvas.transform.Find("Play/AnimationHolder/Body/PlayButton(Unpause)").gameObject.SetActive(true);
        canvas.transform.Find("Play/AnimationHolder/Body/PauseButton").gameObject.SetActive(false);
        TimerStop();
    }

    /// <summary>
    /// StopCoroutine with a string only stops coroutines started through the string overload, so
    /// both calls use the name. Stopping first keeps a single countdown running.
    /// </summary>
    public void TimerStart()
    {
        StopCoroutine("Timer");
        StartCoroutine("Timer");
    }

    public void TimerStop()
    {
        StopCoroutine("Timer");
    }

    /// <summary>
    /// time is in minutes and timer in seconds: 90 gives 5400, shown as "01:30:00". This only sets
    /// the value and the label; TimerStart must run for it to count down.
    /// </summary>
    public void TimerSet(int time)
    {
        timer = time * 60;
        int hours = timer / 3600;
        int minutes = (timer % 3600) / 60;
        int seconds = timer % 60;
        string timeText = string.Empty;
        if (hours < 10)
        {
            timeText += "0" + hours.ToString() + ":";
        }
        else
        {
            timeText += hours.ToString() + ":";
        }
        if (minutes < 10)
        {
            timeText += "0" + minutes.ToString() + ":";
        }
        else
        {
            timeText += minutes.ToString() + ":";
        }
        if (seconds < 10)
        {
            timeText += "0" + seconds.ToString();
        }
        else
        {
            timeText += seconds.ToString();
        }

        // For -1, timer becomes -60 and the label is replaced with "endless".
        if(time == -1)
        {
            timeText = "endless";
        }

        GameObject.Find("Canvas").transform.Find("Play/AnimationHolder/Body/Timer/TimerText").GetComponent<Text>().text = timeText;
    }

    /// <summary>
    /// Has the sceneLoaded signature. It stops any countdown, repaints every selector from the
    /// current indices, turns off the ClickBlocker image so clicks reach the UI, and removes itself
    /// from the event so it runs once per subscription.
    /// </summary>
    public void LoadSelectionScreenCallBack(Scene s, LoadSceneMode sm)
    {
        TimerStop();
        GameObject canvas = GameObject.Find("Canvas");
        canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseBackground").GetComponent<Image>().sprite = backgroundList[selectedBackground].menuSprite;
        canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().sprite = characters[selectedCharacter].characterMenuSprite;
        canvas.transform.Find("ClickBlocker").GetComponent<Image>().enabled = false;
        if(characters[selectedCharacter].unlocked == false)
        {
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star/VideoImage").gameObject.SetActive(true);
            Color color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color;
            color.a = 0.5f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color = color;
            color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color;
            color.a = 0.3f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color = color;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetComponent<Button>().interactable = false;
        }
        else
        {
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star/VideoImage").gameObject.SetActive(false);
            Color color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color;
            color.a = 1f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color = color;
            color = canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color;
            color.a = 1f;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color = color;
            canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetComponent<Button>().interactable = true;
        }

        canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseMusic/SongTitle").GetComponent<Text>().text = songs[selectedSong].Title;
        // Same label rules as ChangeTime.
        int hours = times[selectedTime] / 60;
        int minutes = times[selectedTime] % 60;
        string timeText = string.Empty;
        if (hours == 0)
        {
            timeText = minutes.ToString() + " minutes";
        }
        else if (hours > 1)
        {
            timeText = hours.ToString() + " hours";
        }
        else
        {
            timeText = hours.ToString() + " hour";
        }

        if (times[selectedTime] == -1)
        {
            timeText = "endless";
        }
        canvas.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/ChooseTime/TimeCount").GetComponent<Text>().text = timeText;

        SceneManager.sceneLoaded -= LoadSelectionScreenCallBack;
        // When the static nativeBannerShown flag is set, a banner object found by name in the new
        // scene is hidden.
        if (ZenvirixCMS.nativeBannerShown)
        {
            GameObject nativeBanner = GameObject.Find("ZenvirixBanner");
            if (nativeBanner != null)
            {
                nativeBanner.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Applies the chosen background, seat and character to the play canvas, sets the timer label
    /// and volume, puts the song back at its start, and starts playback through
    /// PlayPauseMusicAndTimer before removing itself from sceneLoaded.
    /// </summary>
    public void LoadPlayScreenCallBack(Scene s, LoadSceneMode sm)
    {
        GameObject canvas = GameObject.Find("Canvas");
        canvas.transform.Find("Play/AnimationHolder/Body/Background").GetComponent<Image>().sprite = backgroundList[selectedBackground].background;
        if(backgroundList[selectedBackground].upperPartAddition != string.Empty)
        {
            canvas.transform.Find("Play/AnimationHolder/Body/" + backgroundList[selectedBackground].upperPartAddition).gameObject.SetActive(true);
        }
        canvas.transform.Find("Play/AnimationHolder/Body/Seat").GetChild(0).GetComponent<Image>().sprite = backgroundList[selectedBackground].seat;
        // Only background 0 activates the seat's second child.
        if (selectedBackground == 0)
        {
            canvas.transform.Find("Play/AnimationHolder/Body/Seat").GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            canvas.transform.Find("Play/AnimationHolder/Body/Seat").GetChild(1).gameObject.SetActive(false);
        }
        canvas.transform.Find("Play/AnimationHolder/Body/" + characters[selectedCharacter].nameInHierarchy).gameObject.SetActive(true);
        // TimerSet runs before PlayPauseMusicAndTimer, so a timed choice starts from its full
        // length and not from a value left over from an earlier session.
        TimerSet(times[selectedTime]);
        // Volume is loaded before playback, and the slider is set from the source afterwards so it
        // matches the loaded value.
        LoadVolume();

        GameObject songSource = GameObject.Find("SongSource");
        songSource.GetComponent<AudioSource>().clip = songs[selectedSong].clip;
        songSource.GetComponent<AudioSource>().time = 0;
        PlayPauseMusicAndTimer();
        canvas.transform.Find("Play/AnimationHolder/Body/Volume").GetComponent<Slider>().value = songSource.GetComponent<AudioSource>().volume;
        SceneManager.sceneLoaded -= LoadPlayScreenCallBack;
        if (ZenvirixCMS.nativeBannerShown)
        {
            GameObject nativeBanner = GameObject.Find("ZenvirixBanner");
            if (nativeBanner != null)
            {
                nativeBanner.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each Save method writes one key and calls PlayerPrefs.Save, so the value is written to disk
    /// at once and not only on quit.
    /// </summary>
    public void SaveSong()
    {
        PlayerPrefs.SetInt("Song", selectedSong);
        PlayerPrefs.Save();
    }

    public void SaveBg()
    {
        PlayerPrefs.SetInt("BG", selectedBackground);
        PlayerPrefs.Save();
    }

    public void SaveCharacter()
    {
        PlayerPrefs.SetInt("Character", selectedCharacter);
        PlayerPrefs.Save();
    }

    public void SaveTime()
    {
        PlayerPrefs.SetInt("Time", selectedTime);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Stores unlocked indices as a comma-terminated list, for example "0,2,", and writes it to
    /// disk.
    /// </summary>
    public void SaveCharacters()
    {
        string unlocked = string.Empty;
        int index = 0;
        foreach(Character character in characters)
        {
            if (character.unlocked)
            {
                unlocked += index.ToString() + ",";
            }
            index++;
        }
        PlayerPrefs.SetString("CharactersUnlocked", unlocked);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Skipped when the scene has no SongSource, which leaves the last saved volume in place.
    /// </summary>
    public void SaveVolume()
    {
        GameObject songSource = GameObject.Find("SongSource");
        if (songSource != null)
        {
            PlayerPrefs.SetFloat("Volume", songSource.GetComponent<AudioSource>().volume);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Writes every stored value; UnlockCharacter and OnApplicationQuit call it.
    /// </summary>
    public void SaveData()
    {
        SaveSong();
        SaveBg();
        SaveCharacter();
        SaveTime();
        SaveVolume();
        SaveCharacters();
    }

    /// <summary>
    /// A missing key falls back to index 0. Stored indices are used as they are, so they must fit
    /// the current lists.
    /// </summary>
    public void LoadData()
    {
        if (PlayerPrefs.HasKey("Song"))
        {
            selectedSong = PlayerPrefs.GetInt("Song");
        }
        else
        {
            selectedSong = 0;
        }

        if (PlayerPrefs.HasKey("BG"))
        {
            selectedBackground = PlayerPrefs.GetInt("BG");
        }
        else
        {
            selectedBackground = 0;
        }

        if (PlayerPrefs.HasKey("Character"))
        {
            selectedCharacter = PlayerPrefs.GetInt("Character");
        }
        else
        {
            selectedCharacter = 0;
        }

        if (PlayerPrefs.HasKey("Time"))
        {
            selectedTime = PlayerPrefs.GetInt("Time");
        }
        else
        {
            selectedTime = 0;
        }

        if (PlayerPrefs.HasKey("CharactersUnlocked"))
        {
            string saveData = PlayerPrefs.GetString("CharactersUnlocked");
            List<int> unlocked = new List<int>();
            string unlockedIndex = string.Empty;
            // Digits build up until a comma, which parses them and starts again: "0,2," yields 0
            // and 2. Characters after the last comma are ignored.
            for(int i = 0; i < saveData.Length; i++)
            {
                if (saveData[i] == ',')
                {
                    unlocked.Add(int.Parse(unlockedIndex));
                    unlockedIndex = string.Empty;
                }
                else
                {
                    unlockedIndex += saveData[i].ToString();
                }
            }

            // Saved data only adds unlocks; a character already unlocked in the inspector stays
            // unlocked.
            foreach(int index in unlocked)
            {
                characters[index].unlocked = true;
            }
        }
    }

    /// <summary>
    /// Falls back to 0.5 when no volume has been saved.
    /// </summary>
    public void LoadVolume()
    {
        if (PlayerPrefs.HasKey("Volume"))
        {
            GameObject.Find("SongSource").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Volume");
        }
        else
        {
            GameObject.Find("SongSource").GetComponent<AudioSource>().volume = 0.5f;
        }
    }

    /// <summary>
    /// Escape, which is also the Android back button, shows the exit interstitial on the selection
    /// screen. On the play screen it shows the transition interstitial, saves the volume and
    /// returns to selection through the canvas's MenuManager. Other scenes ignore it.
    /// </summary>
    public void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            switch (SceneManager.GetActiveScene().name)
            {
                case "CharacterSelect":
                    ZenvirixCMS.Instance.ShowExitInterstitial(GlobalVariables.exitInterstitialID);
                    break;

                case "Play":
                    GameObject canvas = GameObject.Find("Canvas");
                    canvas.GetComponent<MenuManager>().ShowInterstitialInTransition();
                    canvas.GetComponent<MenuManager>().VolumeSave();
                    canvas.GetComponent<MenuManager>().LoadCharacterSelectScene();
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Saves every value, including the current volume when a SongSource is present.
    /// </summary>
    public void OnApplicationQuit()
    {
        SaveData();
    }
}
