// The start: plays the Unity engine's part for the game. It builds the scenes in code as the
// engine would load them (sprites and clips are blank placeholders with names), turns each typed
// command into the click, key or engine time a user gives, and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The prefix ends in a slash so that names can be appended to it, and Add and Find trim that
    /// slash, so the prefix alone also names the holder object itself.
    /// </summary>
    const string Select = "CharacterSelect/AnimationHolder/Body/AnimationHolder/";
    const string Body = "Play/AnimationHolder/Body/";
    /// <summary>
    /// The "wait" command advances time in steps of 1/8 second, so "wait 5" runs 40 frames of 0.125
    /// seconds each.
    /// </summary>
    const int FramesPerSecond = 8;
    /// <summary>
    /// The order matters: only index 0 starts unlocked in Launch, and BuildPlay makes one hidden
    /// image per name, which Show lists when active.
    /// </summary>
    static readonly string[] CharacterNames = { "Monk", "Fox", "Owl" };
    /// <summary>
    /// These names match the text after the slash in Launch's background entries, and each one has
    /// its own hidden image on the Play screen.
    /// </summary>
    static readonly string[] Additions = { "Clouds", "Moon" };
    /// <summary>
    /// Only an exact match of the whole trimmed command counts, so "next  song" with two spaces
    /// falls through to the help text.
    /// </summary>
    static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        { "next character", Select + "NextCharacter" }, { "prev character", Select + "PrevCharacter" },
        { "next background", Select + "NextBackground" }, { "prev background", Select + "PrevBackground" },
        { "next song", Select + "NextSong" }, { "prev song", Select + "PrevSong" },
        { "next time", Select + "NextTime" }, { "prev time", Select + "PrevTime" },
        { "play", Select + "PlayArea" }, { "video", Select + "Star/VideoImage" }, { "close", "PopUp/Close" },
        { "stop", Body + "StopButton" },
    };

    public static void Main()
    {
        // Launch must come before the first Show, because Show reads objects under the Canvas that
        // the selection scene builds.
        Launch();
        Console.WriteLine(Show());
        string line;
        // The && stops Do from running on null input, and the loop ends either at the end of input
        // or when Do returns false for "quit".
        while ((line = Console.ReadLine()) != null && Do(line.Trim()))
        {
            Console.WriteLine(Show());
        }
        // At end of input the app quits here; the "quit" command already quit inside Do, so each
        // path quits once.
        if (line == null)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// The first scene: the kept objects with their inspector data, then the selection screen.
    /// </summary>
    public static void Launch()
    {
        Engine.scenes["CharacterSelect"] = BuildSelection;
        Engine.scenes["Play"] = BuildPlay;
        GameObject manager = new GameObject("GameManager");
        // The manager stays inactive while its lists are filled, so its Awake runs at
        // SetActive(true) and already sees the data, as it would with inspector data.
        manager.SetActive(false);
        GameManager game = manager.AddComponent<GameManager>();
        // Each entry splits into a title and an addition, so "Forest/" gives ["Forest", ""], an
        // empty addition, and the sprites are named Title, Title+"Seat" and Title+"Menu".
        game.backgroundList = new[] { "Beach/Clouds", "Night/Moon", "Forest/" }.Select(b => b.Split('/')).Select(b => new Background
        {
            Title = b[0], background = Art<Sprite>(b[0]), seat = Art<Sprite>(b[0] + "Seat"), menuSprite = Art<Sprite>(b[0] + "Menu"), upperPartAddition = b[1]
        }).ToList();
        game.characters = CharacterNames.Select((n, i) => new Character
        {
            characterName = n, nameInHierarchy = n, characterMenuSprite = Art<Sprite>(n + "Menu"), unlocked = i == 0
        }).ToList();
        game.songs = new[] { "Ocean Waves", "Rain", "Wind Chimes" }.Select(t => new Song { Title = t, clip = Art<AudioClip>(t) }).ToList();
        game.times = new List<int> { 5, 45, 60, 90, 120, -1 };
        manager.SetActive(true);
        new GameObject("ZenvirixCMS").AddComponent<ZenvirixCMS>();
        // This Canvas exists only to start the first load; LoadScene destroys it because nothing
        // keeps it, and BuildSelection then makes the Canvas the screen uses.
        new GameObject("Canvas").AddComponent<MenuManager>().LoadCharacterSelectScene();
    }

    /// <summary>
    /// One user action; false once the user quits.
    /// </summary>
    public static bool Do(string command)
    {
        string[] words = command.Split(' ');
        float amount = 0;
        // "number" is true only for exactly two words whose second word parses as an
        // invariant-culture float: "volume 0.3" gives 0.3, while "volume" alone or "volume 0,3"
        // gives false and prints the help text.
        bool number = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
        if (Buttons.TryGetValue(command, out string path))
        {
            // Click fails quietly when the button is missing or inactive, so a known command on
            // the wrong screen prints nothing extra.
            Click(path);
        }
        else if (command == "playpause")
        {
            // Click returns false when the pause button is missing or inactive, and only then is
            // the unpause button tried; Show reports which of the two is active.
            if (!Click(Body + "PauseButton"))
            {
                Click(Body + "PlayButton(Unpause)");
            }
        }
        else if (words[0] == "volume" && number && Find(Body + "Volume") is Transform slider)
        {
            // Setting the value raises onValueChanged, which BuildPlay wires to the music volume.
            slider.GetComponent<Slider>().value = amount;
        }
        else if (words[0] == "wait" && number)
        {
            // The frame count is compared as a float, so "wait 0.3" runs frames 0, 1 and 2 while
            // frame < 2.4, which is 3 frames or 0.375 seconds.
            for (int frame = 0; frame < amount * FramesPerSecond; frame++)
            {
                Engine.Frame(1f / FramesPerSecond);
            }
        }
        else if (command == "back")
        {
            // The key is down for this one frame only, since Engine.Frame clears the keys after
            // Update.
            Engine.Frame(1f / FramesPerSecond, "escape");
        }
        else if (command == "quit")
        {
            Application.Quit();
            return false;
        }
        else
        {
            Console.WriteLine("commands: next|prev character|background|song|time, play, video, playpause, stop, volume 0.3, wait 5, back, close, quit");
        }
        return true;
    }

    /// <summary>
    /// The screen as the UI objects show it.
    /// </summary>
    public static string Show()
    {
        if (SceneManager.GetActiveScene().name == "Play")
        {
            Transform body = Find(Body);
            // SongSource is a root object, so it is found by name among all active objects rather
            // than under Canvas.
            AudioSource music = GameObject.Find("SongSource").GetComponent<AudioSource>();
            // GetChild(0) is Seat/Image and GetChild(1) is Seat/Extra, following the order in
            // which BuildPlay creates them.
            return "== Play ==\nbackground: " + body.Find("Background").GetComponent<Image>().sprite.name
                + ", seat: " + body.Find("Seat").GetChild(0).GetComponent<Image>().sprite.name
                + ", seat extra: " + OnOff(body.Find("Seat").GetChild(1).gameObject.activeSelf)
                + ", shown: " + string.Join(" ", Additions.Concat(CharacterNames).Where(n => body.Find(n).gameObject.activeSelf))
                + "\ntimer: " + body.Find("Timer/TimerText").GetComponent<Text>().text
                + "\nmusic: " + music.clip.name + (music.isPlaying ? ", playing" : ", stopped")
                + ", volume slider: " + Number(body.Find("Volume").GetComponent<Slider>().value)
                + "\nbutton shown: " + (body.Find("PauseButton").gameObject.activeSelf ? "pause" : "play");
        }
        Transform holder = Find(Select);
        Transform popUp = Find("PopUp");
        return "== CharacterSelect ==\ncharacter: " + holder.Find("Star").GetComponent<Image>().sprite.name
            + ", alpha " + Number(holder.Find("Star").GetComponent<Image>().color.a)
            + ", video overlay " + OnOff(holder.Find("Star/VideoImage").gameObject.activeSelf)
            + ", play area alpha " + Number(holder.Find("PlayArea").GetChild(0).GetComponent<Image>().color.a)
            + ", play " + (holder.Find("PlayArea").GetComponent<Button>().interactable ? "enabled" : "disabled")
            + "\nbackground: " + holder.Find("ChooseBackground").GetComponent<Image>().sprite.name
            + "\nsong: " + holder.Find("ChooseMusic/SongTitle").GetComponent<Text>().text
            + "\ntime: " + holder.Find("ChooseTime/TimeCount").GetComponent<Text>().text
            + "\nclick blocker: " + OnOff(Find("ClickBlocker").GetComponent<Image>().enabled)
            + ", banner: " + OnOff(GameObject.Find("ZenvirixBanner") != null)
            + "\npopup: " + (popUp.gameObject.activeSelf && popUp.GetComponent<Menu>().IsOpen
                ? "\"" + popUp.Find("Title").GetComponent<Text>().text + "\" / \"" + popUp.Find("Message").GetComponent<Text>().text + "\"" : "closed");
    }

    /// <summary>
    /// LoadScene calls this after it has removed every object that is not kept, so the new Canvas
    /// is the one that Add finds by name.
    /// </summary>
    static void BuildSelection()
    {
        MenuManager menu = Canvas();
        Add("ClickBlocker", typeof(Image));
        Add(Select + "Star", typeof(Image));
        AddButton(Select + "Star/VideoImage", menu.ShowVideoToUnlock);
        AddButton(Select + "PlayArea", menu.LoadPlayScene);
        Add(Select + "PlayArea/PlayImage", typeof(Image));
        Add(Select + "ChooseBackground", typeof(Image));
        Add(Select + "ChooseMusic/SongTitle", typeof(Text));
        Add(Select + "ChooseTime/TimeCount", typeof(Text));
        AddButton(Select + "NextCharacter", () => GameManager.Instance.ChangeCharacter(1));
        AddButton(Select + "PrevCharacter", () => GameManager.Instance.ChangeCharacter(-1));
        AddButton(Select + "NextBackground", () => GameManager.Instance.ChangeBackground(1));
        AddButton(Select + "PrevBackground", () => GameManager.Instance.ChangeBackground(-1));
        AddButton(Select + "NextSong", () => GameManager.Instance.ChangeSong(1));
        AddButton(Select + "PrevSong", () => GameManager.Instance.ChangeSong(-1));
        AddButton(Select + "NextTime", () => GameManager.Instance.ChangeTime(1));
        AddButton(Select + "PrevTime", () => GameManager.Instance.ChangeTime(-1));
        // The popup references are set on this scene's MenuManager; ShowPopUpMessage needs them,
        // because it sets the texts and activates the popup.
        menu.popUp = Add("PopUp", typeof(Animator), typeof(Menu)).GetComponent<Menu>();
        menu.popUpTitle = Add("PopUp/Title", typeof(Text)).GetComponent<Text>();
        menu.popUpMessage = Add("PopUp/Message", typeof(Text)).GetComponent<Text>();
        AddButton("PopUp/Close", () =>
        {
            // The closing animation ends by calling ResetObject.
            menu.popUp.IsOpen = false;
            menu.popUp.ResetObject();
        });
        // The popup is deactivated only after its children exist, so they start hidden with it.
        menu.popUp.gameObject.SetActive(false);
        new GameObject("ZenvirixBanner", typeof(RectTransform), typeof(Image));
    }

    static void BuildPlay()
    {
        Canvas();
        AudioSource music = new GameObject("SongSource", typeof(AudioSource)).GetComponent<AudioSource>();
        Add(Body + "Background", typeof(Image));
        Add(Body + "Seat/Image", typeof(Image));
        // "Seat/Extra" is appended last so that it becomes Seat's second child; every image in
        // this loop starts hidden until the game shows it.
        foreach (string name in Additions.Concat(CharacterNames).Append("Seat/Extra"))
        {
            Add(Body + name, typeof(Image)).SetActive(false);
        }
        Add(Body + "Timer/TimerText", typeof(Text));
        // The delegates are bound to GameManager.Instance when the scene is built, so that
        // instance must already exist; a null Instance here would throw while creating the
        // delegate.
        AddButton(Body + "PlayButton(Unpause)", GameManager.Instance.PlayPauseMusicAndTimer);
        AddButton(Body + "PauseButton", GameManager.Instance.PlayPauseMusicAndTimer);
        AddButton(Body + "StopButton", GameManager.Instance.StopMusicAndTimer);
        // The lambda captures this scene's SongSource, so moving the slider sets that source's
        // volume directly.
        Add(Body + "Volume", typeof(Slider)).GetComponent<Slider>().onValueChanged.AddListener(v => music.volume = v);
    }

    static MenuManager Canvas()
    {
        return new GameObject("Canvas", typeof(RectTransform), typeof(MenuManager)).GetComponent<MenuManager>();
    }

    /// <summary>
    /// The object at a path under Canvas, made with the missing objects on the way.
    /// </summary>
    static GameObject Add(string path, params Type[] components)
    {
        Transform parent = GameObject.Find("Canvas").transform;
        // Trimming the slash avoids an empty last name: "PopUp/Title" walks PopUp and then Title,
        // creating each one that is missing.
        foreach (string name in path.TrimEnd('/').Split('/'))
        {
            Transform child = parent.Find(name);
            if (child == null)
            {
                // A step that is created along the way gets only a RectTransform; the listed
                // components go on the last object alone, and calling Add twice on one path adds
                // them twice.
                child = new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(parent);
            }
            parent = child;
        }
        foreach (Type type in components)
        {
            parent.gameObject.AddComponent(type);
        }
        return parent.gameObject;
    }

    static void AddButton(string path, UnityAction onClick)
    {
        Add(path, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(onClick);
    }

    static bool Click(string path)
    {
        Transform button = Find(path);
        // A missing or inactive button gives false, but an active button that is not interactable
        // still gives true even though its click does nothing.
        if (button == null || !button.gameObject.activeInHierarchy)
        {
            return false;
        }
        button.GetComponent<Button>().Click();
        return true;
    }

    /// <summary>
    /// Transform.Find also walks inactive children, so Click and Show must check activity
    /// themselves.
    /// </summary>
    static Transform Find(string path) => GameObject.Find("Canvas").transform.Find(path.TrimEnd('/'));

    static T Art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static string OnOff(bool on) => on ? "on" : "off";

    /// <summary>
    /// The invariant culture makes 0.3 print as "0.3" whatever the machine's locale is.
    /// </summary>
    static string Number(float value) => value.ToString(CultureInfo.InvariantCulture);
}
