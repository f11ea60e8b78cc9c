/*
 * Plays a short phone-call exchange. When enabled it wires the yes and no buttons and types a
 * random caller line one character at a time. When that line is finished it types a random player
 * reply. Yes accepts the call through GameManager, hides this object and its parent, and loads the
 * current level. No declines the call and only hides them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MissionCaller : MonoBehaviour {

    public string[] callerMessages;
    public string[] playerMessages;

    public Text playerMsg;
    public Text callerMsg;
    public Button yesBtn;
    public Button noBtn;

    void OnEnable()
    {
        yesBtn.onClick.RemoveAllListeners();
        yesBtn.onClick.AddListener(() => OnYesPress());
        noBtn.onClick.RemoveAllListeners();
        noBtn.onClick.AddListener(() => OnNoPress());

        playerMsg.text = string.Empty;
        // Range with int arguments excludes the upper bound, so the index stays valid;
        // callerMessages must not be empty, because Range(0, 0) returns 0 and indexing an empty
        // array throws.
        int rand = UnityEngine.Random.Range(0, callerMessages.Length);
        // Stops a typing run left from an earlier enable so that two runs never append to the same
        // text.
        StopAllCoroutines();
        StartCoroutine(typeMessageCaller(callerMessages[rand]));
    }
    IEnumerator typeMessageCaller(string msg)
    {
        callerMsg.text = string.Empty;
        foreach (char letter in msg.ToCharArray())
        {
            // A wait this short still resumes no sooner than the next frame, so the text grows by
            // about one character per frame.
            yield return new WaitForSeconds(0.0001f);
            callerMsg.text += letter;
        }
        // The player reply starts only after the whole caller line has been typed; playerMessages
        // must not be empty either.
        int rand = UnityEngine.Random.Range(0, playerMessages.Length);
        StartCoroutine(typeMessagePlayer(playerMessages[rand]));
    }
    IEnumerator typeMessagePlayer(string msg)
    {
        playerMsg.text = string.Empty;
        foreach (char letter in msg.ToCharArray())
        {
            yield return new WaitForSeconds(0.0001f);
            playerMsg.text += letter;
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void OnYesPress()
    {
        GameManager.Instance.acceptCall();
        // Hides the parent container as well as this dialog.
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
        ah_LevelManager.Instance.LoadCurrentLevel();
    }

    public void OnNoPress()
    {
        GameManager.Instance.declineCall();
        transform.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
