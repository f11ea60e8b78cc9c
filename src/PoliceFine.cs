/*
 * Shows the police threat meter. setThreatLevel turns the meter on, sets the fill it should reach,
 * and switches the siren on when the level reaches maxThreatLevel. Update slides the bar toward
 * that fill and blinks the icon while the siren is on. Paying the fine clears the police status
 * and hides the meter, and OnDisable resets all state.
 */
using UnityEngine;
using UnityEngine.UI;
public class PoliceFine : MonoBehaviour
{

    public Image iconPolice;
    public Image ThreatLevelFiller;
    public bool OnSiren = false;
    public bool OnActive = false;
    public int maxThreatLevel = 3;
    public int FineValue = 250;
    public Color ThreatColorBlink;

    private float fillThreat = 0;
    private float targetFill = 0;

    public Button payingFineBtn;
    void OnEnable()
    {
        payingFineBtn.onClick.RemoveAllListeners();
        payingFineBtn.onClick.AddListener(() => PayMyFine());
    }
    void OnDisable()
    {
        OnActive = OnSiren = false;
        // Restores the default maximum on each disable, replacing any other value set in the
        // inspector.
        maxThreatLevel = 3;
        fillThreat = targetFill = 0;

    }

    public void setThreatLevel(int level)
    {
        OnActive = true;
        fillThreat = level;
        // fillThreat is a float, so the division is not integer division: level 2 of 3 gives a
        // target fill of about 0.667.
        targetFill = fillThreat / maxThreatLevel;
        if (fillThreat >= maxThreatLevel)
        {
            OnSiren = true;
        }
        else
        {
            OnSiren = false;
            // Restores the icon to white after blinking colors when the level drops below the
            // maximum.
            iconPolice.color = Color.white;
        }
    }

    void Update()
    {
        if (OnActive)
        {
            // Moves the fill by at most Time.deltaTime per frame, so an empty bar takes one second
            // to fill.
            ThreatLevelFiller.fillAmount = Mathf.MoveTowards(ThreatLevelFiller.fillAmount, targetFill
                 , Time.deltaTime);
            if (OnSiren)
            {
                // PingPong runs 0 to 2 and back, and Lerp clamps t to 1, so in each four-second
                // cycle the color fades to blue in one second, stays blue for two, and fades back
                // to red in one.
                ThreatColorBlink = Color.Lerp(Color.red, Color.blue, Mathf.PingPong(Time.time, 2.0f));
                iconPolice.color = ThreatColorBlink;
            }
        }
    }
    public void PayMyFine()
    {
        GameManager.Instance.setPoliceStatus(false);
        gameObject.SetActive(false);
    }
}
