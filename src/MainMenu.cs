/*
 * Main menu screen built on BaseUI. It shows the player's cash and selected name through the
 * overridden callbacks, and on Start binds the watch-video, share and play buttons to their
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : BaseUI
{
    [HideInInspector]
    public bool
        isMainMenu;

    [HideInInspector]
    public bool isReady = true;
    [HideInInspector]
    public string TextInfo = string.Empty;

    public Text
        SelectedPlayerNameTxt;

    public Text PlayerCashTxt;

	#region Button settings
    public Button WatchVideoBtn, SocializeBtn, PlayBtn;
	#endregion

    public void SwitchToggleMainMenu()
    {
        isMainMenu = !isMainMenu;
    }

    public override void PlayerCashUpdated(int PlayerCash)
    {     
        // Cash shows as "$ " followed by the integer, e.g. 250 becomes "$ 250".
        PlayerCashTxt.text = "$ " + PlayerCash.ToString();
    }

    public override void PlayerInfo(string PlayerName)
    {
        SelectedPlayerNameTxt.text = PlayerName ;
    }
    public override void Start()
    {

        print("Default Cash: " + EventHandlers.getTotalCash());
        // Clearing runtime listeners first keeps a button from stacking duplicate handlers if
        // Start runs again.
        WatchVideoBtn.onClick.RemoveAllListeners();
        WatchVideoBtn.onClick.AddListener(() => { WatchVideo(); });

        SocializeBtn.onClick.RemoveAllListeners();
        SocializeBtn.onClick.AddListener(() => { ShareGame(); });

        PlayBtn.onClick.RemoveAllListeners();
        PlayBtn.onClick.AddListener(() => { PlayGame(); });
    }

    public void SwitchToggle()
    {
        isReady = !isReady;
    }
}
