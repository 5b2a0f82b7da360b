/*
 * Shows how a mission ended and its cash. Ok passes that cash to GameManager.AcceptReward and
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionStatusUI : MonoBehaviour
{
    public Text ObjectiveTxt, MessageTxt, CashTxt;
    public Button OkBtn;

    /// <summary>
    /// Kept from setDetails so the Ok handler pays the amount last shown.
    /// </summary>
    int cash;

    void OnEnable()
    {
        OkBtn.onClick.RemoveAllListeners();
        OkBtn.onClick.AddListener(() => { GameManager.Instance.AcceptReward(cash); gameObject.SetActive(false); });
    }

    public void setDetails(string objective, string message, int cash)
    {
        ObjectiveTxt.text = objective;
        MessageTxt.text = message;
        CashTxt.text = "$ " + cash;
        this.cash = cash;
    }
}
