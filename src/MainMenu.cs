/*
 * Drives the main menu screen. Start syncs the music toggle with the saved Sound setting, marks
 * the first session as completed, shows the banner and wires the buttons. Other handlers open the
 * exit popup, the store rating page and the more-games panel, and buy the remove-ads product,
 * saving a flag when the purchase succeeds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenu : BaseUI
{
    public GameObject Exitpopup;
    public GameObject more_games;
    [HideInInspector]


    public bool isMainMenu;
    public Text SelectedPlayerNameTxt;
    public Text PlayerCashTxt;
    public Button WatchVideoBtn;
    public Button SocializeBtn;
    public Button PlayBtn;
    [HideInInspector]
    public bool isReady = true;

    [HideInInspector]
    public string TextInfo = string.Empty;

    public void SwitchToggleMainMenu()
    {
        this.isMainMenu = !this.isMainMenu;
    }

    public override void PlayerCashUpdated(int PlayerCash)
    {
        if (this.PlayerCashTxt != null)
        {
            // Prefixes the amount, so 250 becomes "$ 250".
            this.PlayerCashTxt.text = "$ " + PlayerCash.ToString();
        }
    }

    public override void PlayerInfo(string PlayerName)
    {
    }

    public override void Start()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.ShowRemoveAdsPopUp();
        }
        // 0 turns the music toggle off and 1 turns it on; any other value leaves it as set in the
        // scene.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Settings.instance.MusicToggle.isOn = false;
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Settings.instance.MusicToggle.isOn = true;
        }
        #region First_Session_Check
        PlayerPrefs.SetString("FirstSessionCompleted", "true");
        #endregion
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.ShowBanner();
            AdsManager.Instance.SetEvent("MainMenu");
        }
        print("Default Cash: " + EventHandlers.getTotalCash());

        // Clearing listeners first keeps a repeated Start from stacking duplicate handlers on
        // these two buttons.
        WatchVideoBtn.onClick.RemoveAllListeners();
        WatchVideoBtn.onClick.AddListener(() => WatchVideo());

        SocializeBtn.onClick.RemoveAllListeners();
        SocializeBtn.onClick.AddListener(() => ShareGame());

        PlayBtn.onClick.AddListener(() => PlayGame());

    }

    public void SwitchToggle()
    {
        this.isReady = !this.isReady;
    }


    #region Other_Submenu_Callers
    public void Exit()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnExitScreen();
        }
        Exitpopup.SetActive(true);
        print("exit game");
    }

    public void Exit_Yes()
    {
        Application.Quit();
    }

    public void Exit_No()
    {
        Exitpopup.SetActive(false);
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void moregames()
    {
        more_games.SetActive(true);
    }

    /// <summary>
    /// Subscribes before buying so the purchase result reaches Instance_OnItemPurchased.
    /// </summary>
    public void Remove_Ads()
    {
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct("remove_ads");
        }
    }

    public void Game_Play()
    {
        print("play btn pressed");
        PlayGame();
    }
    #endregion

    /// <summary>
    /// Saves the RemoveAds flag and unsubscribes only after a successful remove_ads purchase; other
    /// results keep the handler attached.
    /// </summary>
    void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (_result)
        {
            if (_productID.Equals("remove_ads"))
            {
                PlayerPrefs.SetString("RemoveAds", "true");
                AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;

            }
        }
    }
}
