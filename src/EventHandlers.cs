using UnityEngine;

/// <summary>
/// The player's cash, kept in "TotalCash"; the open menu is told when it changes.
/// </summary>
public static class EventHandlers
{
    public static int getTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash");
    }

    public static void updateCash(int cash)
    {
        PlayerPrefs.SetInt("TotalCash", getTotalCash() + cash);
        BaseUI menu = Object.FindObjectOfType<BaseUI>();
        if (menu != null)
        {
            menu.PlayerCashUpdated(getTotalCash());
        }
    }
}
