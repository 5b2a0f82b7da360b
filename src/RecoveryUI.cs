using UnityEngine;
using UnityEngine.UI;

public class RecoveryUI : MonoBehaviour
{
    public Text DetailsTxt, FeeTxt;
    public Button PayBtn;

    int fee;

    void OnEnable()
    {
        PayBtn.onClick.RemoveAllListeners();
        PayBtn.onClick.AddListener(() => { Pay(); });
    }

    public void setDetails(string details, int fee)
    {
        DetailsTxt.text = details;
        FeeTxt.text = "$ " + fee;
        this.fee = fee;
    }

    /// <summary>
    /// The fee comes out of the saved cash; when that is short the panel stays open.
    /// </summary>
    void Pay()
    {
        if (EventHandlers.getTotalCash() < fee)
        {
            DetailsTxt.text = "Not enough cash to pay the fee of $ " + fee;
            return;
        }
        GameManager.Instance.AcceptReward(-fee);
        GameManager.Instance.RecoverPlayer();
        gameObject.SetActive(false);
    }
}
