using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Canvas component of both screens: scene changes, volume, ads and the popup message.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public int transitionInterstitialID = 3;
    public Menu popUp;
    public Text popUpTitle;
    public Text popUpMessage;

    /// <summary>
    /// Only asks whether the interstitial is there; ZenvirixCMS shows it on the Ready answer.
    /// </summary>
    public void ShowInterstitialInTransition()
    {
        ZenvirixCMS.Instance.IsInterstitialAvailable(transitionInterstitialID);
    }

    public void VolumeSave()
    {
        GameManager.Instance.SaveVolume();
    }

    public void LoadCharacterSelectScene()
    {
        SceneManager.sceneLoaded += GameManager.Instance.LoadSelectionScreenCallBack;
        SceneManager.LoadScene("CharacterSelect");
    }

    public void LoadPlayScene()
    {
        SceneManager.sceneLoaded += GameManager.Instance.LoadPlayScreenCallBack;
        SceneManager.LoadScene("Play");
    }

    /// <summary>
    /// The locked character's video overlay: the reward of video type 4 unlocks the character
    /// selected now.
    /// </summary>
    public void ShowVideoToUnlock()
    {
        GlobalVariables.characterToUnlock = GameManager.Instance.selectedCharacter;
        ZenvirixCMS.Instance.ShowVideoReward(4);
    }

    public void ShowPopUpMessage(string title, string message)
    {
        popUpTitle.text = title;
        popUpMessage.text = message;
        popUp.gameObject.SetActive(true);
        popUp.IsOpen = true;
    }
}
