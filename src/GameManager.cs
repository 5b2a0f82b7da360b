using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Invector;
using AldeVia;

public class GameManager : MonoBehaviour
{

    #region Start When Start Up

    public enum GameStates
    {
        Normal,
        Mission,
    }

    public GameStates GameStatus;

    bool
        isOnMission;

    [Header("\tMissions")]
    [Space(10)]
    public Level CurrentMission = new Level();

    public float CurrentTime = 0f, RideTime = 0f;
    public int totalTarget = 0;

    public UIManager uiManager;

    // Set Player Selection
    public GameObject
        PlayerPreb;

    /// <summary>
    ///  Array of Player Objects which the player can control as the scene begins
    ///  0 - default
    ///  1 - olivia
    ///  2 - eva
    ///  If new Player Prefab is created , it must be added in Array and on the 
    ///  location as the way player selection screen is appeared the order must
    ///  be the same
    /// </summary>
    public GameObject[] AllPlayer;

    /// <summary>
    /// Start picks one of these at random for the player's spawn position and rotation, so it must
    /// hold at least one entry.
    /// </summary>
    public Transform[]
        RandomPlayerPositions;
    /// <summary>
    /// Start collects every direct child of this transform into TotalMissions, which MissionPoints
    /// then shows or hides as a group.
    /// </summary>
    public Transform MissionInventory;
    public Level[] UltimateKills;

    CarComponents PlayerVehicle;
    MissionPoint MissionTakenPoint;

    /// <summary>
    /// Index into whichever mission array was drawn from last; each _start method overwrites it.
    /// </summary>
    int selected = 0;
	
	public Level[] GangsterKills;
    public Level[] Bike_Roaming;
    public Level[] Tank_Roaming;
    public Level[] Vehicle_Roaming;
    public Level[] Helicopter_Roaming;
    public static GameManager Instance;

    /// <summary>
    /// Getter method of Current Mission Selected
    /// </summary>
    /// <returns></returns>
    public Level getCurrentMissionSelected()
    {
        return CurrentMission;
    }

    /// <summary>
    /// The shoot button follows the value flag, so a vehicle can be assigned without showing the
    /// button by passing false.
    /// </summary>
    public void SetPlayerVehicle(CarComponents vehicle,bool value=true)
    {
        PlayerVehicle = vehicle;
        uiManager.enableShootBtn(value);
    }
    /// <summary>
    /// Does nothing unless a vehicle has been set and that vehicle reports a weapon.
    /// </summary>
    public void FirePlayerVehicle(bool fire)
    {
        if(PlayerVehicle != null)
        {
            if(PlayerVehicle.haveWeapon())
            {
                PlayerVehicle.Shoot(fire);
            }
        }
    }
    #endregion

    #region Missions Start Up

    /// <summary>
    /// Before Accepting the Missions starting with the Mission Type
    /// Random Selection will take place and play particular mission
    /// </summary>
    /// <param name="MP"></param>
    public void _startUltimateKills(MissionPoint MP)
    {
        // if player is not on Mission
        if (!isMissionOn())
        {
            // random Selection
            selected = Random.Range(0, UltimateKills.Length);

            // pass the Level Details to CurrentMission so the MissionReceived can give
            // the Details of selected Mission
            CurrentMission = UltimateKills[selected];

            // Shows the offer panel first, then fills it with the drawn mission's objective,
            // reward and time.
            uiManager.MissionReceived.setMission(true); //Mission ui
            uiManager.MissionReceived.setMission(CurrentMission.getObjective(), CurrentMission.getReward(), CurrentMission.getTime());
            // Set the Mission Point when Player press the Yes for the Mission Pop Up
            MissionTakenPoint = MP;
        }

    }

    public void _startGangsterKills(MissionPoint MP)
	{
		if (!isMissionOn())
        {
            selected = Random.Range(0, GangsterKills.Length);
            CurrentMission = GangsterKills[selected];

            uiManager.MissionReceived.setMission(true);

            uiManager.MissionReceived.setMission(CurrentMission.getObjective(), CurrentMission.getReward(),
                                                    CurrentMission.getTime(), CurrentMission.getTotalTarget());
            MissionTakenPoint = MP;
            // Resets the HUD counter to zero against the mission's target before the player
            // accepts.
            uiManager.UpdateTargetKills(0, CurrentMission.getTotalTarget());

        }
	}

    public void _startBike_Roaming(MissionPoint MP)
    {
        if (!isMissionOn())
        {
            selected = Random.Range(0, Bike_Roaming.Length);
            CurrentMission = Bike_Roaming[selected];

            uiManager.MissionReceived.setMission(true);
            uiManager.MissionReceived.setMission(CurrentMission.getObjective()
                                                , CurrentMission.getReward()
                                                , CurrentMission.getTime(), "Bike Driving");

            MissionTakenPoint = MP;
        }
    }

    public void _startTank_Roaming(MissionPoint MP)
    {
        if (!isMissionOn())
        {
            selected = Random.Range(0, Tank_Roaming.Length);
            CurrentMission = Tank_Roaming[selected];

            uiManager.MissionReceived.setMission(true);

            uiManager.MissionReceived.setMission(CurrentMission.getObjective()
                                                            , CurrentMission.getReward()
                                                            , CurrentMission.getTime(), "Tank Driving");

            MissionTakenPoint = MP;
            print("tank driving selected");
        }
    }
    public void _startVehicle_Roaming(MissionPoint MP)
    {
        if (!isMissionOn())
        {
            selected = Random.Range(0, Vehicle_Roaming.Length);
            CurrentMission = Vehicle_Roaming[selected];

            uiManager.MissionReceived.setMission(true);

            uiManager.MissionReceived.setMission(CurrentMission.getObjective()
                                                            , CurrentMission.getReward()
                                                            , CurrentMission.getTime(), "Vehicle Driving");

            MissionTakenPoint = MP;

        }
    }
    public void _startHelicopter_Roaming(MissionPoint MP)
    {
        if (!isMissionOn())
        {
            selected = Random.Range(0, Helicopter_Roaming.Length);
            CurrentMission = Helicopter_Roaming[selected];

            uiManager.MissionReceived.setMission(true);

            uiManager.MissionReceived.setMission(CurrentMission.getObjective()
                                                , CurrentMission.getReward()
                                                , CurrentMission.getTime(), "Helicopter Driving");

            MissionTakenPoint = MP;

        }
    }

    #endregion

    /// <summary>
    /// The selection keys are checked in a fixed order, so if both are "Selected" the one checked
    /// first wins and the default entry is used only when neither is.
    /// </summary>
    void Awake()
    {
        #region Selection Checker And Instantate

        // Get the Player Status Selection that is set in the Player Selection Screen
        // Make the particular selected Player as Active
        if (PlayerPrefs.GetString("Olivia Parker_Status").Equals("Selected"))
        {
            PlayerPreb = AllPlayer[1];
        }
        else if (PlayerPrefs.GetString("Eva Matilda_Status").Equals("Selected"))
        {
            PlayerPreb = AllPlayer[2];
        }
        else
        {
            PlayerPreb = AllPlayer[0];
        }
        // Activated before the singleton check, so even an instance that is then destroyed has
        // already switched the chosen player on.
        PlayerPreb.SetActive(true); // Active the particular Player

        #endregion

        #region GameManager Instance

        // The first instance becomes the singleton; a later one in scene 1 runs Start early and
        // survives loads, and any other later one destroys itself and skips the sensitivity
        // default.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Application.loadedLevel == 1)
        {
            Start();
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        #endregion

        #region Setting Player Pref For Sensitivity
        // Writes a sensitivity of 2 only on first run, so a value the player saved on the pause
        // slider is kept.
        if (!PlayerPrefs.HasKey("MouseSensitivity"))
        {
            PlayerPrefs.SetFloat("MouseSensitivity", 2f);
        }
        #endregion

    }

    void Start()
    {
        // The UI manager is looked up here, so calls that reach uiManager before Start runs see
        // the serialized reference or null.
        uiManager = FindObjectOfType(typeof(UIManager)) as UIManager;

        // Get the Mission Points placed under the Mission Inventory
        for (int i = 0; i < MissionInventory.childCount; i++)
        {
            GameObject missionObj = MissionInventory.GetChild(i).gameObject;
            TotalMissions.Add(missionObj);
        }

        // Shows the saved cash at scene start; AcceptReward keeps this stored total current.
        uiManager.UpdateCollectedCash(PlayerPrefs.GetInt("TotalCash"));

        int random = Random.Range(0, RandomPlayerPositions.Length);
        PlayerPreb.transform.position = RandomPlayerPositions[random].position;
        PlayerPreb.transform.rotation = RandomPlayerPositions[random].rotation;

    }

    #region UI Controls Start Up

    /// <summary>
    /// Shortcut for other classes to find the particular mission state
    /// </summary>
    /// <returns></returns>
    public bool isMissionOn()
    {
        return isOnMission;
    }

    public void PlayerDead()
    {
        if (uiManager)
        {
            uiManager.playerDeadUI.gameObject.SetActive(true);
            // The fee passed here is fixed; the recovery UI decides what to do with it.
            uiManager.playerDeadUI.setDetails("You may recover from here by paying recovery fee", 500);
        }
    }
    public void PlayerBusted()
    {
        uiManager.Busted.gameObject.SetActive(true);
        uiManager.Busted.setDetails("You are captured by the police, you may free yourself by paying the following fine", 650);
    }
    public void RecoverPlayer()
    {
        // Resets the Player State
        // with full health
        FindObjectOfType<vGameController>().RecoverPlayer(PlayerPreb);
    }
    #endregion

    #region Police+Missions States Start Up
    int totalCivilianKills = 0, totalTargetKills = 0;
    int ThreatLevel = 0;
    bool isPoliceActivated = false;

	/// <summary>
	/// Called From Gun Shooter to Update the Civilian Kills (mostly Kill - General Civilians to Increase the Wanted Level of the Player)
	/// </summary>
    public void UpdateCivilianKills()
    {
        totalCivilianKills++;
        if (uiManager) { uiManager.UpdateCivilianKills(totalCivilianKills); }

        // Threat only rises during free roam or on missions flagged to activate police; other
        // missions still count civilian kills without raising it.
        if (CurrentMission.activatePolice || GameStatus == GameStates.Normal)
        {
            ThreatLevel++;
            if (uiManager)
            {
                uiManager.UpdatePoliceThreat(ThreatLevel, 3);
                if (ThreatLevel >= 3)
                {
                    // From the third kill a police vehicle is requested, using the remainder after
                    // dividing by 3: threat 3 gives 0, 4 gives 1, 5 gives 2, 6 gives 0 again.
                    int police = ThreatLevel % 3;
                    FindObjectOfType<CreateAI>().ActivatePoliceVehicle(police);
                    setPoliceStatus(true);
                }
            }
        }
        // The lifetime stat is saved even when no UI is present, separately from the per-mission
        // counter.
        PlayerPrefs.SetInt("Kills_Civilians", (PlayerPrefs.GetInt("Kills_Civilians") + 1));
    }

    /// <summary>
    /// Called From Gun Shooter to Update the Gangster Kills (mostly Kill - Particular Gangsters to complete the mission)
    /// </summary>
    public void UpdateGangsterKills()
    {
        totalTargetKills++;
        if (uiManager) { uiManager.UpdateTargetKills(totalTargetKills, totalTarget); }
        // Completion is checked only on a mission with a kill target, as soon as kills reach it.
        if (isOnMission && totalTarget > 0 && totalTargetKills >= totalTarget)
        {
            CheckStatusOfMission();
        }
        PlayerPrefs.SetInt("Kills_Gangster", (PlayerPrefs.GetInt("Kills_Gangster") + 1));
    }
    public void setOnRiding(bool ride, string type)
    {
        // Selecting one vehicle type clears the flags of the others so at most one ride counts
        // toward RideTime, but the Car and Bike branches leave the heli flag untouched; any
        // unknown type clears all four.
        if (type.Equals("Car"))
        {
            isOnRide_Car = ride;
            isOnRide_tank = false;
            isOnRide_Bike = false;
        }
        else if (type.Equals("Bike"))
        {
            isOnRide_Bike = ride;
            isOnRide_Car = false;
            isOnRide_tank = false;
        }
        else if (type.Equals("Heli"))
        {
            isOnRide_Heli = ride;
            isOnRide_Car = false;
            isOnRide_Bike = false;
            isOnRide_tank = false;
        }
        else if(type.Equals("Tank"))
        {
            isOnRide_tank = ride;
            isOnRide_Heli = false;
            isOnRide_Car = false;
            isOnRide_Bike = false;
        }
        else
        {
            print("mein hn don"+isOnRide_Heli);
            isOnRide_Bike = isOnRide_Car = isOnRide_Heli = isOnRide_tank = false;
        }
    }

    /// <summary>
    /// Just a shortcut to get the particular mission point
    /// </summary>
    /// <returns></returns>
    public MissionPoint getMissionTakenPoint()
    {
        return MissionTakenPoint;
    }
    #endregion

    #region Action Button Area

    public GameObject ActionBtn;
    public bool missionCall = false;

    public void ShowActionBtn(bool active)
    {
        ActionBtn.SetActive(active);
    }

    #endregion

    /// <summary>
    /// Update adds to RideTime only while one of these ride flags is set, and setOnRiding maintains
    /// them.
    /// </summary>
    bool isOnRide_Bike = false, isOnRide_Car = false, isOnRide_Heli = false, isOnRide_tank = false;
    /// <summary>
    /// Latches after the end check so CheckStatusOfMission runs only once per mission, even if the
    /// reset inside it does not happen.
    /// </summary>
    bool timesUP = false;
    void Update()
    {
        #region Logic for Mission-checking
        // if isMissionOn is true and the timeUp is false
        if (isOnMission && !timesUP)
        {
            // if the Mission selected is to roam over the city
            if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming ||
                MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming ||
                MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Helicoper_moving
                || MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.TankDestroyer_car)
            {
                // Riding Time Will Only be Increased , if the player is On Ride
                if (isOnRide_Bike || isOnRide_Car || isOnRide_Heli || isOnRide_tank)
                {
                    // On ride missions the timer counts up from zero while riding, and CurrentTime
                    // holds the target ride duration rather than a countdown.
                    RideTime += Time.deltaTime;
                }

                if (uiManager)
                {
                    if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
                    {// add the Bike Timer.....
                        uiManager.setBikeRideTimer(CurrentTime, RideTime, isOnRide_Bike);
                    }
                    else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
                    {// add the Car Ride Timer...
                        uiManager.setCarRideTimer(CurrentTime, RideTime, isOnRide_Car);
                    }
                    else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.TankDestroyer_car)
                    {// add the Tank Ride Timer...
                        uiManager.setTankTimer(CurrentTime, RideTime, isOnRide_tank);
                    }
                    else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Helicoper_moving)
                    {
                        uiManager.setHeliTimer(CurrentTime, RideTime, isOnRide_Heli);
                        print("mein hn don2222222"+isOnRide_Heli);
                    }
                }

                // if the Riding Time is Over
                if (RideTime >= CurrentTime)
                {// Check if the mission fail
                    // the only way to fail the mission is to call police , that attracts too much of the police
                    if (uiManager)
                    {
                        CheckStatusOfMission();
                    } timesUP = true;
                }
            }
            // if the mission selected is for killing the gangsters in particular time duration
            else if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Ultimate_Killing ||
                MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters)
            {
                // Kill missions count CurrentTime down from the mission time and clamp it at zero
                // when it runs out.
                CurrentTime -= Time.deltaTime;
                if (CurrentTime < 0)
                {
                    CurrentTime = 0;
                    if (uiManager)
                    {
                        CheckStatusOfMission();
                    } timesUP = true;

                }
                if (uiManager)
                    uiManager.setTimer(CurrentTime);
            }
        }
        else
        {
            // Outside missions, a countdown shows the incoming mission call once it reaches zero;
            // missionCall stays set until the call is answered or reset.
            if(!missionCall)
            {
                NewMissionCallTime -= Time.deltaTime;
                if(NewMissionCallTime <= 0)
                {   
                    missionCall = true;
                    ShowNewMissionCall();
                }
            }
           
        }
        #endregion
    }

    public List<GameObject> TotalMissions = new List<GameObject>();
    public void MissionPoints(bool isEnabled)
    {
        if (TotalMissions.Count > 0)
        {
            for (int i = 0; i < TotalMissions.Count; i++)
            {
                TotalMissions[i].SetActive(isEnabled);
            }
        }
    }

    public void ShowNewMissionCall()
    {
        uiManager.ShowCaller(true);
    }

    public float NewMissionCallTime = 10;
    public void acceptCall()
    {
        // Accepting pushes the next call 240 seconds out and declining 120, both added to whatever
        // remains of the countdown.
        NewMissionCallTime += 240f;
        missionCall = false;
    }

    public void declineCall()
    {
        NewMissionCallTime += 120f;
        missionCall = false;
    }

    public void resetShowNewMissionCall()
    {
        NewMissionCallTime = 10f;
        missionCall = false;
        uiManager.ShowCaller(false);
    }

    public void ResetMissionState()
    {
        isOnMission = false;
        if (GameStatus != GameStates.Normal) { GameStatus = GameStates.Normal; }
        // Clears police threat, kill counts and timers together so the next mission starts from
        // zero.
        ThreatLevel = totalTargetKills = totalCivilianKills = 0;
        CurrentTime = RideTime = 0f;
        // The tank ride flag is not cleared here.
        isOnRide_Bike = isOnRide_Car = isOnRide_Heli = false;
        setPoliceStatus(false);
        MissionPoints(true);
        timesUP = false;
        uiManager.ResetUI();
        // After a mission, the first new call comes after 30 seconds rather than the 10 used at
        // startup.
        NewMissionCallTime = 30f;
        missionCall = false;

        if (CurrentMission.getMissionPrefab() != null)
        {
            // Removes the mission prefab that AcceptedMission parented under the first child;
            // GetChild throws rather than returning null when that child does not exist.
            if (transform.GetChild(0) && transform.GetChild(0).GetChild(0))
            {
                Destroy(transform.GetChild(0).GetChild(0).gameObject);

            }
        }

    }
    public void AcceptedMission()
    {
        // Set the Current Time , that counts down in seconds for Kill & Kill Legend or to call in seconds for Roaming Missions
        CurrentTime = CurrentMission.getTime();
        // Per-mission counters are cleared at acceptance so kills made before accepting do not
        // count toward the target.
        totalCash = 0;
        totalTarget = CurrentMission.getTotalTarget();
        totalTargetKills = 0;
        totalCivilianKills = 0;
        isOnMission = true;
        timesUP = false;

        if (GameStatus != GameStates.Mission)
        {
            GameStatus = GameStates.Mission;
        }

        // This helps to instantiate  some missions prefabs that are helps to complete mission
        if (CurrentMission.getMissionPrefab() != null)
        {
            GameObject MissionGameObject = Instantiate(CurrentMission.getMissionPrefab());
            // Access the Our Assigned MissionControlObject to hold the Mission Prefab Objects
            // MissionControlObject Must be the first Child to the GameManager Pref
            if (transform.GetChild(0))
            {
                MissionGameObject.transform.SetParent(transform.GetChild(0), false);
            }
            else
            {
                Debug.LogError("Please confirm of an empty object under this gameObject");
            }
        }

		// this is required to activate the particular game objects and disable other game objects at the start of the particular mission
		// so the mood is maintained
        CurrentMission.EnableMission();
        // After the Mission Starts , all the mission points will be disabled
        // until the mission is over , before that Player cant collect any other misions on road...
        MissionPoints(false);
        uiManager.UpdateHUDUI(getMissionTakenPoint());

        uiManager.ShowCaller(false);	// Disable the Mission Call UI

    }

    int totalCash = 0;
    public void AcceptReward(int cash)
    {
        totalCash +=  9696969;
        // Only the cash argument reaches the saved total; totalCash is not read anywhere.
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") + cash));
        uiManager.UpdateCollectedCash(PlayerPrefs.GetInt("TotalCash"));
    }

    public void setMissionStatus(bool canShow)
    {
        uiManager.MissionReceived.setMission(canShow);
    }

    /// <summary>
    /// The police appears whenever player kills civilians
    /// </summary>
    /// <param name="isPoliceActive"></param>
    public void setPoliceStatus(bool isPoliceActive)
    {
        isPoliceActivated = isPoliceActive;
        if (!isPoliceActivated)
        {
            FindObjectOfType<CreateAI>().DeactivatePolice();
            uiManager.UpdatePoliceThreat(0, 3);
        }
        else
        {
            uiManager.UpdatePoliceThreat(ThreatLevel, 3);
        }
    }

    public bool getPoliceStatus()
    {
        return isPoliceActivated;
    }

    #region Chech Currnet State of Mission

    /// <summary>
    /// Each mission type is checked separately; ride and Ultimate_Killing missions pass unless
    /// police are active, while Kill_Gangsters and TankDestroyer_car also need the kill target to
    /// be met.
    /// </summary>
    void CheckStatusOfMission()
    {
        if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Bike_Steeling_Roaming)
        {
            if (!getPoliceStatus())
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
            else
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
        }
		
		if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Vehicle_Steeling_Roaming)
        {
            if (!getPoliceStatus())
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
            else
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
        }
		
		if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Ultimate_Killing)
        {
            if (getPoliceStatus())
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
            else
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
        }
		
		if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Kill_Gangsters)
        {
            if (totalTargetKills >= totalTarget && ! getPoliceStatus())
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
            else
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
        }
        if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.Helicoper_moving)
        {
            if (!getPoliceStatus())
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
            else
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
        }

        if (MissionTakenPoint.typeOfLevel == MissionPoint.LevelType.TankDestroyer_car)
        {
            if (totalTargetKills >= totalTarget && !getPoliceStatus())
            {
                uiManager.MissionCompleted.gameObject.SetActive(true);
                uiManager.MissionCompleted.setDetails(CurrentMission.getObjective(),
                                                        "You have successfully completed the mission!",
                                                        CurrentMission.getReward());

                ResetMissionState();
            }
            else
            {
                uiManager.MissionFailed.gameObject.SetActive(true);
                uiManager.MissionFailed.setDetails(CurrentMission.getObjective(),
                                                        "You have failed the mission!",
                                                        UnityEngine.Random.Range(20, 100));
                ResetMissionState();
            }
        }
    }

    #endregion


}
