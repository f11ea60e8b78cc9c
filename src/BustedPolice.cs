using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arrest screen: paying the fine takes it from the cash, turns the police off and closes the
/// screen.
/// </summary>
public class BustedPolice : MonoBehaviour
{
    public Text descriptionTxt;
    public Text fineTxt;
    public Button PayFineBtn;

    private int fine;

    void OnEnable()
    {
        PayFineBtn.onClick.RemoveAllListeners();
        PayFineBtn.onClick.AddListener(() => payingFine());
    }

    public void setDetails(string _message, int _fine)
    {
        descriptionTxt.text = _message;
        fineTxt.text = _fine.ToString();
        fine = _fine;
    }

    void payingFine()
    {
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - fine);
        GameManager.Instance.setPoliceStatus(false);
        gameObject.SetActive(false);
    }
}
