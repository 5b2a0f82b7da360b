using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public MissionReceivedUI MissionReceived;
    public RecoveryUI playerDeadUI, Busted;
    public MissionStatusUI MissionCompleted, MissionFailed;

    public Text CashTxt, CivilianKillsTxt, ThreatTxt, TimerTxt, TargetKillsTxt;

    /// <summary>
    /// The mission HUD holds the timer and the kill counter; it shows only while a mission runs.
    /// </summary>
    public GameObject MissionHUD;
    public Button ShootBtn;

    public GameObject CallerPanel;
    public Button AcceptCallBtn, DeclineCallBtn;

    void Start()
    {
        AcceptCallBtn.onClick.RemoveAllListeners();
        AcceptCallBtn.onClick.AddListener(() => { GameManager.Instance.acceptCall(); ShowCaller(false); });

        DeclineCallBtn.onClick.RemoveAllListeners();
        DeclineCallBtn.onClick.AddListener(() => { GameManager.Instance.declineCall(); ShowCaller(false); });
    }

    /// <summary>
    /// Minutes and seconds, so 65 seconds shows as "1:05".
    /// </summary>
    public static string TimeFormat(float time)
    {
        return ((int)time / 60) + ":" + ((int)time % 60).ToString("00");
    }

    public void UpdateCollectedCash(int cash)
    {
        CashTxt.text = "$ " + cash.ToString();
    }

    public void UpdateCivilianKills(int kills)
    {
        CivilianKillsTxt.text = kills.ToString();
    }

    public void UpdateTargetKills(int kills, int target)
    {
        TargetKillsTxt.text = kills + "/" + target;
    }

    public void UpdatePoliceThreat(int level, int max)
    {
        ThreatTxt.text = level + "/" + max;
    }

    public void setTimer(float time)
    {
        TimerTxt.text = TimeFormat(time);
    }

    public void setBikeRideTimer(float time, float rideTime, bool isOnRide)
    {
        setRideTimer(time, rideTime, isOnRide, "a bike");
    }

    public void setCarRideTimer(float time, float rideTime, bool isOnRide)
    {
        setRideTimer(time, rideTime, isOnRide, "a car");
    }

    public void setTankTimer(float time, float rideTime, bool isOnRide)
    {
        setRideTimer(time, rideTime, isOnRide, "the tank");
    }

    public void setHeliTimer(float time, float rideTime, bool isOnRide)
    {
        setRideTimer(time, rideTime, isOnRide, "the helicopter");
    }

    /// <summary>
    /// While riding the right vehicle the time ridden shows against the target, else what to get on.
    /// </summary>
    void setRideTimer(float time, float rideTime, bool isOnRide, string vehicle)
    {
        TimerTxt.text = isOnRide ? TimeFormat(rideTime) + " / " + TimeFormat(time) : "Get on " + vehicle;
    }

    public void enableShootBtn(bool enable)
    {
        ShootBtn.gameObject.SetActive(enable);
    }

    public void ShowCaller(bool show)
    {
        CallerPanel.SetActive(show);
    }

    /// <summary>
    /// Shows the mission HUD; the kill counter only for missions with a kill target.
    /// </summary>
    public void UpdateHUDUI(MissionPoint point)
    {
        MissionHUD.SetActive(true);
        bool hasTarget = point.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters ||
                         point.typeOfLevel == MissionPoint.LevelType.TankDestroyer_car;
        TargetKillsTxt.gameObject.SetActive(hasTarget);
        UpdateTargetKills(0, GameManager.Instance.totalTarget);
    }

    public void ResetUI()
    {
        MissionHUD.SetActive(false);
    }
}
