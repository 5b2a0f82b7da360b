/*
 * Drives the pause panel. Enabling it freezes game time, loads the saved mouse sensitivity into
 * the slider and wires the two buttons by whether GameManager reports a mission in progress.
 * During a mission Yes leaves the mission and relabels the panel as a plain pause; otherwise Yes
 * loads the main menu through a loading panel. No closes the panel in every case, and disabling it
 * restores time and passes the saved sensitivity to the touch pad.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayPause : MonoBehaviour {

	public Button NoBtn,YesBtn;
	public Text TitleTxt,DescriptionTxt;


	public Slider SensSlider;
	public Text SensTxt;
	/// <summary>
	/// The Inspector range is 5 to 10, but OnEnable and UpdateSensTxt set this straight from the
	/// slider value.
	/// </summary>
	[Range(5,10)]
	public float SensValue = 5;

	void OnEnable () {

        if(IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GamePausePanel();
        }

		if(GameManager.Instance.isMissionOn())
		{
			// Listeners are cleared before adding, so enabling the panel again doesn't stack
			// handlers and run an action twice.
			YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { LeaveThisMission(); });
			NoBtn.onClick.RemoveAllListeners();
	
			YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Leave";
			NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Continue";

			TitleTxt.text = "Quit";
			DescriptionTxt.text = "Do you really want to leave the mission?";

			NoBtn.onClick.AddListener(() => { ClosePanel(); });

		}
		else
		{
			YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { GoToMainMenu(); });

			NoBtn.onClick.RemoveAllListeners();
            NoBtn.onClick.AddListener(() => { ClosePanel(); });

			YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Home";
			NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Resume";

			TitleTxt.text = "Pause";
			DescriptionTxt.text = "Do you resume the mission?";
		}
		// A zero timeScale halts time-scaled updates while the panel is open; OnDisable sets it
		// back to 1.
		Time.timeScale = 0;
		SensSlider.value = PlayerPrefs.GetFloat("MouseSensitivity");
		SensValue = SensSlider.value;


	}

	void OnDisable()
	{
			Time.timeScale = 1;
			FindObjectOfType<UnityStandardAssets.CrossPlatformInput.TouchPad>().setSensitivity(PlayerPrefs.GetFloat("MouseSensitivity"));

	}
	/// <summary>
	/// Ends the mission but keeps the panel open, rewiring it as the plain pause panel so the next
	/// Yes goes home.
	/// </summary>
	void LeaveThisMission()
	{
		GameManager.Instance.ResetMissionState();

			YesBtn.onClick.RemoveAllListeners();
            YesBtn.onClick.AddListener(() => { GoToMainMenu(); });
			NoBtn.onClick.RemoveAllListeners();
            NoBtn.onClick.AddListener(() => { ClosePanel(); });

			YesBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Home";
			NoBtn.gameObject.transform.GetChild(0).GetComponent<Text>().text = "Resume";

			TitleTxt.text = "Pause";
			DescriptionTxt.text = "Do you resume the Game?";
	}
	void GoToMainMenu()
	{
        // Returns early if no LoadingPanel prefab is found in Resources; the prefab is loaded
        // again below to instantiate it.
        if (!Resources.Load("LoadingPanel"))
        {
            print("Please Check the prefab , it is available or not , or have changed the name of the prefab");
            return; 
        }
        GameObject loading = Instantiate(Resources.Load("LoadingPanel")) as GameObject;
        loading.transform.SetParent(this.transform.root,false);
		loading.GetComponent<SceneLoading>().OpenScene("MainMenu");
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.EveryLoadingScreen();
        }
        ClosePanel();
	}

    /// <summary>
    /// Saves each slider change at once; the touch pad only reads the new value when the panel is
    /// disabled.
    /// </summary>
    public void UpdateSensTxt(float Value)
    {
        SensTxt.text = Value.ToString("0.0");
        SensValue = Value;
        PlayerPrefs.SetFloat("MouseSensitivity", Value);
    }

    void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }
}
