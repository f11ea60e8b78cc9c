/*
 * Runs a pause dialog and rewires its two buttons each time it opens. During a mission, Yes leaves
 * the mission and No closes the panel. Otherwise, Yes loads the main menu. Enabling the dialog
 * freezes time and loads the saved sensitivity into the slider. Disabling it restores time and
 * passes that sensitivity to the TouchPad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameplayPause : MonoBehaviour
{

    public Button NoBtn;

    public Button YesBtn;

    public Text TitleTxt;

    public Text DescriptionTxt;

    public Slider SensSlider;

    public Text SensTxt;

    /// <summary>
    /// Inspector range for the sensitivity; the saved value overwrites it on enable.
    /// </summary>
    [Range(5, 10)]
    public float SensValue = 5;

    void OnEnable()
    {
        if (GameManager.Instance.isMissionOn())
        {
            // Clearing before adding keeps repeated openings from stacking handlers, which would
            // run an action several times per click.
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => LeaveThisMission());

            NoBtn.onClick.RemoveAllListeners();
            YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Leave";
            NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Continue";
            DescriptionTxt.text = "Do you really want to leave the mission?";
            NoBtn.onClick.AddListener(() => ClosePanel());
        }
        else
        {
            YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => GoToMainMenu());

            NoBtn.onClick.RemoveAllListeners();
            NoBtn.onClick.AddListener(() => ClosePanel());
            YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Home";
            NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Resume";
            DescriptionTxt.text = "Do you resume the mission?";
        }

        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnGamePause();
            AdsManager.Instance.SetEvent("game pause");
        }
        Time.timeScale = 0;
		// PlayerPrefs.GetFloat returns 0 when the key was never saved.
		SensSlider.value = PlayerPrefs.GetFloat("MouseSensitivity");
        SensValue = SensSlider.value;

    }

    void OnDisable()
    {
        // Restoring time here means every path that hides the panel resumes the game.
        Time.timeScale = 1;
		FindObjectOfType<UnityStandardAssets.CrossPlatformInput.TouchPad> ().setSensitivity (PlayerPrefs.GetFloat("MouseSensitivity"));
    }

    void LeaveThisMission()
    {
        // The panel stays open and switches to the home or resume form.
        GameManager.Instance.ResetMissionState();

        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => GoToMainMenu());

        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(() => ClosePanel());
        YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Home";
        NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Resume";
        TitleTxt.text = "Pause";

        DescriptionTxt.text = "Do you resume the Game?";


    }

    void GoToMainMenu()
    {
        // Returns if the LoadingPanel prefab is missing from Resources, leaving the panel open and
        // the scene unchanged.
        if (!Resources.Load("LoadingPanel"))
        {
            print("Please Check the prefab , it is available or not , or have changed the name of the prefab");
            return;
        }
        GameObject loadingPanel = Instantiate(Resources.Load("LoadingPanel")) as GameObject;
        // Passing false keeps the prefab's local layout under the root transform.
        loadingPanel.transform.SetParent(transform.root, false);
        loadingPanel.GetComponent<SceneLoading>().OpenScene("MainMenu");

        // Closing triggers OnDisable, so time runs again while the scene loads.
        ClosePanel();

        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.OnHomeButton();
        }

    }

    /// <summary>
    /// Slider callback that shows one decimal (7.26 becomes "7.3") and saves at once, so OnDisable
    /// reads the new value.
    /// </summary>
    public void UpdateSensTxt(float Value)
	{
		SensTxt.text = Value.ToString ("0.0");
		SensValue = Value;
		PlayerPrefs.SetFloat ("MouseSensitivity",Value);
    }

    void ClosePanel()
    {
        gameObject.SetActive(false);
    }

}
