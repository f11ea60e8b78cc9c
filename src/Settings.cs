using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu settings: the music toggle saves "Sound" (1 on, 0 off).
/// </summary>
public class Settings : MonoBehaviour
{
    public static Settings instance;

    public Toggle MusicToggle;

    void Awake()
    {
        instance = this;
        MusicToggle.onValueChanged.AddListener(SoundToggled);
    }

    void SoundToggled(bool isOn)
    {
        PlayerPrefs.SetInt("Sound", isOn ? 1 : 0);
    }
}
