using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box: shows a title, a description and a button that closes it.
/// </summary>
public class AlertBox : MonoBehaviour
{
    public Text TitleTxt;
    public Text DescriptionTxt;
    public Text BtnTxt;
    public Button OkBtn;

    public void Setup(string title, string desc, string btnMsg, string act)
    {
        gameObject.SetActive(true);
        TitleTxt.text = title;
        DescriptionTxt.text = desc;
        BtnTxt.text = btnMsg;
        OkBtn.onClick.RemoveAllListeners();
        OkBtn.onClick.AddListener(() => gameObject.SetActive(false));
    }
}
