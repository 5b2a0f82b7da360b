/*
 * Shows a mission offer with objective, reward, time and a detail line, and hides itself once the
 * player answers. Yes also tells GameManager the mission was accepted.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionReceivedUI : MonoBehaviour
{
    public Text ObjectiveTxt, RewardTxt, TimeTxt, DetailTxt;
    public Button YesBtn, NoBtn;

    void OnEnable()
    {
        // Listeners are cleared before adding because OnEnable runs on every opening. Without
        // that, each opening would stack one more handler.
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => { GameManager.Instance.AcceptedMission(); setMission(false); });

        NoBtn.onClick.RemoveAllListeners();
        NoBtn.onClick.AddListener(() => { setMission(false); });
    }

    public void setMission(bool show)
    {
        gameObject.SetActive(show);
    }

    public void setMission(string objective, int reward, float time)
    {
        setMission(objective, reward, time, "");
    }

    /// <summary>
    /// A target of 3 shows as "Target: 3", while the three-argument form leaves the detail line
    /// empty.
    /// </summary>
    public void setMission(string objective, int reward, float time, int target)
    {
        setMission(objective, reward, time, "Target: " + target);
    }

    public void setMission(string objective, int reward, float time, string type)
    {
        ObjectiveTxt.text = objective;
        RewardTxt.text = "$ " + reward;
        TimeTxt.text = UIManager.TimeFormat(time);
        DetailTxt.text = type;
    }
}
