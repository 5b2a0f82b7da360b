/*
 * A base for menus. On each enable it hands the saved cash and the selected player's name from
 * EventHandlers to the subclass's two abstract methods. Its video and share actions go to
 * IntegrationManager only when an instance is set.
 */
using UnityEngine;

public abstract class BaseUI : MonoBehaviour
{
    public abstract void Start();
    public abstract void PlayerCashUpdated(int PlayerCash);
    public abstract void PlayerInfo(string PlayerName);

    /// <summary>
    /// Runs on every enable, so the figures are read again whenever the menu is shown.
    /// </summary>
    void OnEnable()
    {
        PlayerCashUpdated(EventHandlers.getTotalCash());
        PlayerInfo(EventHandlers.getPlayerName());
    }

    public void WatchVideo()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShowRewardedVideo();
        }
    }

    public void ShareGame()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShareGame();
        }
    }

    /// <summary>
    /// Opens the game through the LoadingPanel prefab, as the pause panel opens the main menu.
    /// </summary>
    public void PlayGame()
    {
        GameObject loading = Instantiate(Resources.Load("LoadingPanel")) as GameObject;
        loading.transform.SetParent(this.transform.root, false);
        loading.GetComponent<SceneLoading>().OpenScene("GamePlay");
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.EveryLoadingScreen();
        }
    }
}
