using UnityEngine;

public static class EventHandlers
{
    public static int getTotalCash()
    {
        return PlayerPrefs.GetInt("TotalCash");
    }

    /// <summary>
    /// Checks the selection keys in the same order as GameManager.Awake, so the name shown is the
    /// player that the game will activate.
    /// </summary>
    public static string getPlayerName()
    {
        if (PlayerPrefs.GetString("Olivia Parker_Status").Equals("Selected"))
        {
            return "Olivia Parker";
        }
        else if (PlayerPrefs.GetString("Eva Matilda_Status").Equals("Selected"))
        {
            return "Eva Matilda";
        }
        return "Default";
    }
}
