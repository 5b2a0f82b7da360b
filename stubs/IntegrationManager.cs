// Stand-in for the ad and sharing services, which are not here: each call says so in one line.
// No ad is shown, nothing is shared, no reward is given.
using UnityEngine;

public class IntegrationManager : MonoBehaviour
{
    public static IntegrationManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void GamePausePanel() { print("No ad service here: no pause ad shown"); }
    public void EveryLoadingScreen() { print("No ad service here: no loading ad shown"); }
    public void ShowRewardedVideo() { print("No ad service here: no rewarded video, no reward"); }
    public void ShareGame() { print("No sharing service here: nothing shared"); }
}
