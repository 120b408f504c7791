/*
 * Bridges Unity code and the Android activity for ad and server features, in both directions.
 * Outgoing calls fetch the current activity from com.unity3d.player.UnityPlayer and invoke a Java
 * method by name, passing any ID as a decimal string. Nothing is returned to the caller, and any
 * exception is caught and only logged. Incoming messages arrive as single strings on the private
 * handlers, often packed as fields separated by '#', and are mostly just logged. A few handlers
 * change the shared static state (videoRewardReady, startInterstitialReady, START_INTERSTITIAL_ID)
 * or change UI objects in the current scene, which they find by name.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ZenvirixCMS : MonoBehaviour {

    /// <summary>
    /// Both IDs are held as decimal strings by SetOptionIDByButton and SetFieldIDByButton and read
    /// by GetValueFromServerByButton. Until both setters have run, one of them is null, so the
    /// ToString call there throws inside its try and only the generic error is logged.
    /// </summary>
    string optionID;
    string fieldID;
    public static bool CMSinitialized = false;
    
    private static ZenvirixCMS instance;
    public static int levelToUnlock = 1;
    public static bool nativeBannerShown = true;
    /// <summary>
    /// Set only by VideoRewardStatus, true on a "Ready" message and false on "NotReady" for type ID
    /// "4". It stays false until the first such message.
    /// </summary>
    public static bool videoRewardReady;
    /// <summary>
    /// Holds -1 until SetStartInterstitialAvailability receives a positive number. It keeps the
    /// last positive ID even after a later message clears startInterstitialReady.
    /// </summary>
    public static int START_INTERSTITIAL_ID = -1;
    /// <summary>
    /// Flipped by SetStartInterstitialAvailability: true for a positive ID, false for zero or a
    /// negative one.
    /// </summary>
    public static bool startInterstitialReady = false;

    public static bool CMSbannerShown;
        
    public static ZenvirixCMS Instance
    {
        get
        {
            // This is a lazy lookup. It returns null for as long as no ZenvirixCMS exists in the
            // loaded scenes, and it searches again on each such call.
            if(instance == null)
            {
                // The found object is cached in the static field, so later calls skip the search
                // until that object is destroyed.
                instance = (ZenvirixCMS)FindObjectOfType(typeof(ZenvirixCMS));
            }
            return instance;
        }
    }

    void Awake()
    {
        // Native callbacks find this object by its GameObject name, so the name is forced to the
        // class name "ZenvirixCMS"; renaming the class changes that name.
        gameObject.name = this.GetType().Name;
        // Keeps this object across scene loads, so the handlers still have a receiver and the
        // cached Instance stays valid after a scene change.
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Only logs. Just the exact strings "true" and "false" are recognized; any other text,
    /// including other casing, falls to the default log.
    /// </summary>
    void OnCMSReady(string msg)
    {
        switch(msg)
        {
            case "true":
                Debug.Log("CMS je inicijalizovan :)");
                break;
            case "false":
                Debug.Log("Doslo je do greske, CMS jos uvek nije inicijalizovan!");
                break;
            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji OnCMSReady");
                break;
        }
    }

    void ShowMessage(string msg) {
        Debug.Log("showMessage " + msg);
    }

    /// <summary>
    /// The argument is ignored. The banner shown is always the one in GlobalVariables.bannerID at
    /// the time of the call.
    /// </summary>
    void BannerChangeToReady(string empty)
    {
        Debug.Log("BANNERCHANGETOREADY c#");
        ShowBanner(GlobalVariables.bannerID);
    }

    void BannerChangeToNotReady()
    {
        HideBanner();
    }

    /// <summary>
    /// Expects "value#optionID#fieldID". For example, "5#10#83" splits into value "5", option "10"
    /// and field "83" and reaches the logging case. A message with fewer than two '#' throws
    /// IndexOutOfRangeException on the indexing, which nothing here catches. A '#' inside the value
    /// shifts every later field.
    /// </summary>
    void ReturnedValueFromServer(string msg)
    {
        string[] words = msg.Split('#');
        string value = words[0];
        string option_ID = words[1];
        string field_ID = words[2];

        // Only option "10" with field "83" is recognized, and even then the value is only logged,
        // not stored.
        switch (option_ID)
        {
            case "10":
                switch (field_ID)
                {
                    case "83":
                        Debug.Log("Procitana vrednost sa servera je: " + value + " , za optionID: " + option_ID + " , za fieldID: " + field_ID);

                        break;


                    default:
                        Debug.Log("GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela");
                        break;
                }
                break;

            default:
                Debug.Log("GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela");
                break;
        }

    }

    /// <summary>
    /// Only logs the status. Neither banner flag is changed here.
    /// </summary>
    void BannerStatus(string message)
    {
        switch(message)
        {
            case "Ready":
                Debug.Log("BANNER READY");
                break;

            case "NotReady":
                Debug.Log("BANNER UNAVAILABLE");
                break;

            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji BannerStatus");
                break;
        }
    }

    void VideoRewardStatus(string fullMessage)
    {
        // Expects "status#typeID", such as "Ready#4". A message without '#' throws on
        // messagePart[1].
        string[] messagePart = fullMessage.Split('#');
        string status = messagePart[0];
        string varTypeID = messagePart[1];
        
        // Only type ID "4" is handled; every other ID is just logged, whatever its status.
        switch(varTypeID)
        {
            case "4":   //video

                switch (status)
                {
                    case "Ready":
                        Debug.Log("VIDEO IS READY");
                        videoRewardReady = true;
                        break;

                    case "NotReady":
                        Debug.Log("VIDEO IS NOT READY");
                        videoRewardReady = false;
                        // Needs an active object named "Canvas" with a MenuManager in the loaded
                        // scene. Without one, Find or GetComponent gives null and the call throws.
                        GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMessage("Video not ready", "Please try again later.");
                        break;

                    case "Started":
                        Debug.Log("VIDEO AD STARTED");
                        break;

                    case "Ended":
                        Debug.Log("VIDEO AD ENDED");
                        break;

                    case "Reward":
                        // The character is unlocked before any UI lookup, so the unlock stands
                        // even if one of the path lookups below throws.
                        GameManager.Instance.UnlockCharacter(GlobalVariables.characterToUnlock);
                        //osiguraj da se vidi da je $ (star/lock) postalo aktivirano
                        GameObject menu = GameObject.Find("Canvas");
                        // Color is a struct, so it is copied, its alpha is set to 1 (fully
                        // opaque), and it is assigned back. Changing the copy alone would not
                        // affect the Image.
                        Color imageColor = menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color;
                        imageColor.a = 1;
                        menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star").GetComponent<Image>().color = imageColor;
                        // Hides the video marker under Star once the reward is granted.
                        menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/Star/VideoImage").gameObject.SetActive(false);
                        //strelice
                        menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetComponent<Button>().interactable = true;
                        //osvetli sam lik
                        imageColor = menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color;
                        // The same copy, set alpha to 1, assign back pattern, this time for the
                        // first child of PlayArea.
                        imageColor.a = 1;
                        menu.transform.Find("CharacterSelect/AnimationHolder/Body/AnimationHolder/PlayArea").GetChild(0).GetComponent<Image>().color = imageColor;
                        break;

                    default:
                        Debug.Log("Losa poruka prosledjena VideoADAlert-u za ID: " + varTypeID);
                        break;
                }
                break;

            default:
                Debug.Log("Lose prosledjen ID " + varTypeID + " VideoADAlert-u");
                break;
        }
    }

    void ADstatus(string fullMessage)
    {
        // Same "status#ID" format as VideoRewardStatus. Both states are only logged, and a missing
        // '#' throws on the second index.
        string[] messagePart = fullMessage.Split('#');
        string status = messagePart[0];
        string varTypeID = messagePart[1];
        switch (status)
        {
            //Iz ovog diskursa nece izaci websites-ID obavesno usled sledecih stvari:
            //1) Onaj ko je dobio API poziv za ovaj callback JESTE imao bar 1 website-ID
            //2) Izmedju 1) i ovog poziva callback-a nisu se menjali website-IDs
            //3) Ukoliko je ID = 0 >> ne postoji ona vrsta oglasa na odredjenom od IDs, ili uopste
            case "Ready":
                Debug.Log("AD WITH ID: " + varTypeID + " IS READY");
                break;

            case "NotReady":
                Debug.Log("AD WITH ID: " + varTypeID + " IS NOT READY");
                break;

            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji ADstatus");
                break;
        }
    }


    /// <summary>
    /// The outgoing bridge pattern repeated by every public call below. The UnityPlayer class and
    /// its currentActivity are each wrapped in using, so their Java references are released after
    /// the call. A failure at any step is swallowed and logged. The reply, if any, can only come
    /// back through one of the string handlers in this class.
    /// </summary>
    public void IsBannerAvailable(int ID)
    {
        
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsBannerAvailable", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! IsBannedAvailable");
        }
    }

    /// <summary>
    /// BannerChangeToReady calls this with GlobalVariables.bannerID.
    /// </summary>
    public void ShowBanner(int ID)
    {
        Debug.Log("C# SHOWBANNER CALLED");
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowBanner", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! ShowBanner");
        }
    }
    
    /// <summary>
    /// Takes no ID, so the Java method is called with no arguments. BannerChangeToNotReady calls
    /// this.
    /// </summary>
    public void HideBanner()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("HideBanner");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! HideBanner");
        }
    }

    //========= INTERSTITIAL AND FULLSCREEN VIDEO===========  
    void InterstitialStatus(string fullMessage)
    {
        // Format "status#ID". A "Ready" status shows the ad at once: "Ready#7" leads to
        // ShowInterstitial(7). A non-numeric ID makes int.Parse throw FormatException, which is
        // not caught here.
        string[] messagePart = fullMessage.Split('#');
        string status = messagePart[0];
        string varTypeID = messagePart[1];
        switch (status)
        {
            //Iz ovog diskursa nece izaci websites-ID obavesno usled sledecih stvari:
            //1) Onaj ko je dobio API poziv za ovaj callback JESTE imao bar 1 website-ID
            //2) Izmedju 1) i ovog poziva callback-a nisu se menjali website-IDs
            //3) Ukoliko je ID = 0 >> ne postoji ona vrsta oglasa na odredjenom od IDs, ili uopste
            case "Ready":
                Debug.Log("(ZenvirixCMS.InterstitialStatus----> INTERSTITIAL/VIDEO WITH ID: " + varTypeID + " IS READY");
                ShowInterstitial(int.Parse(varTypeID));
                break;

            case "NotReady":
                Debug.Log("INTERSTITIAL/VIDEO WITH ID: " + varTypeID + " NOT READY");
                break;

            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
                break;
        }
    }

    void StickeeStatus(string fullMessage)
    {
        // Same "status#ID" format. Both states are only logged.
        string[] messagePart = fullMessage.Split('#');
        string status = messagePart[0];
        string varTypeID = messagePart[1];
        switch (status)
        {
            //Iz ovog diskursa nece izaci websites-ID obavesno usled sledecih stvari:
            //1) Onaj ko je dobio API poziv za ovaj callback JESTE imao bar 1 website-ID
            //2) Izmedju 1) i ovog poziva callback-a nisu se menjali website-IDs
            //3) Ukoliko je ID = 0 >> ne postoji ona vrsta oglasa na odredjenom od IDs, ili uopste
            case "Ready":
                Debug.Log("Stickee WITH ID: " + varTypeID + " IS READY");
                break;

            case "NotReady":
                Debug.Log("Stickee WITH ID: " + varTypeID + " NOT READY");
                break;

            default:
                Debug.Log("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
                break;
        }
    }

    /// <summary>
    /// Empty receiver: messages with this name are accepted and ignored.
    /// </summary>
    void OnFullScreenADdisplayed(string ID)
    {

    }

    /// <summary>
    /// Asks the activity about the interstitial with this ID. The answer is not returned to the
    /// caller.
    /// </summary>
    public void IsInterstitialAvailable(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsInterstitialAvailable", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! IsInterstitialAvailable");
        }
    }

    /// <summary>
    /// InterstitialStatus calls this on a "Ready" message, after which the ID is logged and passed
    /// as a string.
    /// </summary>
    public void ShowInterstitial(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    Debug.Log("Pozvan ShowInterstitial sa ID-jem: " + ID.ToString());
                    jo.Call("ShowInterstitial", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! ShowInterstitial(int ID)");
        }
    }

    /// <summary>
    /// Requests the status of the rewarded video with this ID. VideoRewardStatus is the handler in
    /// this class for video messages with type ID "4".
    /// </summary>
    public void IsVideoRewardAvailable(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsVideoRewardAvailable", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! IsVideoRewardAvailable");
        }
    }

    /// <summary>
    /// Only starts the request. Granting the reward is done by the "Reward" case of
    /// VideoRewardStatus, not here.
    /// </summary>
    public void ShowVideoReward(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowVideoReward", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! ShowVideoReward");
        }
    }


    //========= INTERSTITIAL AND FULLSCREEN VIDEO END===========  

    //========= STICKEE ============

    public void ShowStickeeAds(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // Same bridge pattern as the other calls, with the ID sent as a decimal
                    // string.
                    jo.Call("ShowStickeeAds", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! ShowStickeeAds");
        }
    }

    /// <summary>
    /// Sends only the query; StickeeStatus is the handler in this class that logs stickee
    /// readiness.
    /// </summary>
    public void IsStickeeAdsAvailable(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsStickeeAdsAvailable", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! IsStickeeAdsAvailable");
        }
    }

    /// <summary>
    /// Only logs the server time it is given. It does not parse or store it.
    /// </summary>
    void CurrentTime(string date)
    {
        //ispis statusa je u nativnom delu - iz razloga sto se ovde ne asinhronizuje poruka, vec se callback desi istovremeno
        Debug.Log("Trenutno vreme na serveru je: " + date);
        //Ako je uspesan poziv ovoga, a ne mozes i dalje da prikazujes stickee, uzroci mogu biti sledeci:
        //1.) Pogresna zona
        //2.) Datum tog sajta se ne poklapa sa nasim
    }

    /// <summary>
    /// The failure log here carries no method name, unlike most of the other bridge calls.
    /// </summary>
    public void GetCurrentTimeFromServer()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("GetCurrentTimeFromServer");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// The Java method name begins with a lower-case "g", and it takes two string arguments.
    /// ReturnedValueFromServer parses messages of the form "value#optionID#fieldID".
    /// </summary>
    public void GetValueFromServer(int serverOptionID, int serverFieldID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("getValueFromServer", serverOptionID.ToString(), serverFieldID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    /// <summary>
    /// Variant of GetValueFromServer for UI buttons: the IDs come from the fields set by the two
    /// setters below, so both setters must run first.
    /// </summary>
    public void GetValueFromServerByButton()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("getValueFromServer", this.optionID.ToString(), this.fieldID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android!");
        }
    }

    public void SetOptionIDByButton(int option_ID)
    {
        // Stored as a decimal string, for example 10 becomes "10".
        this.optionID = option_ID.ToString();
    }
    public void SetFieldIDByButton(int field_ID)
    {
        this.fieldID = field_ID.ToString();
    }

    public void BannerShowned(string msg)
    {
        // GameObject.Find only sees active objects; if no active "ZenvirixBanner" exists, nothing
        // happens.
        GameObject nativeBanner = GameObject.Find("ZenvirixBanner");     //samo ugasi
        // Only the first active object with that name is turned off. Any others are left as they
        // are.
        if (nativeBanner != null)
            nativeBanner.SetActive(false);
    }

    /// <summary>
    /// Sends only the query. Readiness messages with a "status#ID" form go to the handlers above.
    /// </summary>
    public void IsADreadyForActionForID(int ID)
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsADreadyForActionForID", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! IsAdreadyForActionForID");
        }
    }


    /// <summary>
    /// Only tells the activity, with no arguments. No state in this class changes.
    /// </summary>
    public void CMSLoadingStarted()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("CMSLoadingStarted");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! CMSLoadingStarted");
        }
    }

    /// <summary>
    /// The counterpart of CMSLoadingStarted, also sent with no arguments.
    /// </summary>
    public void CMSLoadingHidden()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("CMSLoadingHidden");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! CMSLoadingHidden");
        }
    }

    /// <summary>
    /// Empty receiver: the message is accepted and ignored.
    /// </summary>
    public void HideFakeLoadingCallback(string message)
    {

    }

    /// <summary>
    /// Same bridge pattern as the other calls. The log line before the try runs even when the Java
    /// call fails.
    /// </summary>
    public void ShowExitInterstitial(int ID)
    {
        Debug.Log("SHOW EXIT INTERSTITIAL C#");
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowExitInterstitial", ID.ToString());
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! ShowExitInterstitial");
        }
    }

    /// <summary>
    /// Unlike the other bridge calls, the catch also logs the exception message, which gives the
    /// cause when the call fails.
    /// </summary>
    public void ShowStartInterstitial(int ID)
    {
        Debug.Log("SHOW START INTERSTITIAL C#");
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("ShowStartInterstitial", ID.ToString());
                }
            }
        }
        catch(Exception e)
        {
            Debug.Log(e.Message);
            Debug.Log("Error Contacting Android! ShowStartInterstitial");
        }
    }

    /// <summary>
    /// Parses the message as the start interstitial ID. For example, "3" sets START_INTERSTITIAL_ID
    /// to 3 and ready to true, while "0" or "-1" sets ready to false and leaves the old ID.
    /// Non-numeric text throws FormatException from int.Parse, which is not caught.
    /// </summary>
    public void SetStartInterstitialAvailability(string message)
    {
        Debug.Log("Usao u setStartInter");
        if(int.Parse(message) > 0)
        {
            START_INTERSTITIAL_ID = int.Parse(message);
            startInterstitialReady = true; Debug.Log("ZenvirixCMS.startInterstitialReady=true");
        }
        else startInterstitialReady = false;
    }

    /// <summary>
    /// Sent with no arguments. Nothing in this class reads its result or changes state.
    /// </summary>
    public void StartInterstitialBeforeSplashFinished()
    {
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("StartInterstitialBeforeSplashFinished");
                }
            }
        }
        catch
        {
            Debug.Log("Error Contacting Android! StartInterstitialBeforeSplashFinished");
        }
    }

}
