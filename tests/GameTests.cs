/*
 * Drives the game end to end through Example, which starts the menu scene and then runs one typed
 * command per call (clicks, waits, trigger entries and method calls on named objects), returning
 * the text on screen. Each test first resets saved prefs through MainMenu, usually enters the game
 * through InGame, then chains Play calls and checks scene objects, GameManager fields and saved
 * cash. All tests share the GameManager singleton and the global PlayerPrefs, so parallel runs are
 * turned off.
 */
using System.Linq;
using AldeVia;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as a user does: the example's scenes and its typed command lines.
public class GameTests
{
    /// <summary>
    /// Read on every access rather than cached, so a test always sees the instance that exists
    /// after a scene load.
    /// </summary>
    static GameManager GM { get { return GameManager.Instance; } }

    /// <summary>
    /// Runs the lines in order but returns only the last line's screen text, or an empty string
    /// when no line is given; Play("click PlayBtn", "wait 0.1") returns what is shown after the
    /// wait.
    /// </summary>
    static string Play(params string[] lines)
    {
        string shown = "";
        foreach (string line in lines) shown = Example.Run(line);
        return shown;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so an object that exists but is hidden counts
    /// as not shown.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Throws if the object is not shown or has no Text component, so tests call it only where they
    /// expect the label to be visible.
    /// </summary>
    static string Txt(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 when the key is missing.
    /// </summary>
    static int Cash { get { return PlayerPrefs.GetInt("TotalCash"); } }

    static void MainMenu(int cash = 0, string olivia = "", string eva = "")
    {
        // Clearing everything first stops prefs written by an earlier test, such as
        // MouseSensitivity, from leaking into this one.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TotalCash", cash);
        PlayerPrefs.SetString("Olivia Parker_Status", olivia);
        PlayerPrefs.SetString("Eva Matilda_Status", eva);
        // Prefs are written before Start, so the menu reads the seeded cash and player status when
        // it comes up.
        Example.Start();
    }

    static void InGame(int cash = 0)
    {
        MainMenu(cash);
        // Tests expect loadedLevel 1 right after this same click-and-wait pair, so 0.1 seconds is
        // enough for the game scene to load.
        Play("click PlayBtn", "wait 0.1");
    }

    // Offers the point's mission until the drawn Level is the wanted one of its two, then takes it.
    static void Take(string point, bool switching = false)
    {
        while (true)
        {
            // Each pass enters the trigger again to draw a fresh offer, and declining clears it so
            // that the next entry draws again.
            Play(point + " OnTriggerEnter Player");
            // With switching false the loop keeps a Level whose isEnableMission is false; with
            // true it keeps one that swaps scene objects.
            if (GM.CurrentMission.isEnableMission == switching) break;
            Play("click OfferNoBtn");
        }
        Play("click OfferYesBtn");
    }

    /// <summary>
    /// The first row sets both statuses and expects Olivia Parker, so the rows fix that precedence;
    /// with neither set the menu shows Default and the active player object is Player.
    /// </summary>
    [Theory]
    [InlineData("Selected", "Selected", "Olivia Parker", "Olivia Parker")]
    [InlineData("", "Selected", "Eva Matilda", "Eva Matilda")]
    [InlineData("", "", "Default", "Player")]
    public void MainMenuShowsCashAndChosenPlayer_PlayStartsTheGameWithThatPlayer(string olivia, string eva, string shownName, string player)
    {
        MainMenu(1500, olivia, eva);
        string menu = Play("wait 0.1");
        Assert.Contains("PlayerCashTxt: $ 1500\n", menu);
        Assert.Contains("SelectedPlayerNameTxt: " + shownName + "\n", menu);

        string game = Play("click PlayBtn", "wait 0.1");
        // Level 1 is the game scene, and level 0 is the main menu.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("CashTxt: $ 1500\n", game);
        // Exactly one player object may be active, and it must be the one that was chosen.
        Assert.Equal(new[] { player }, GM.AllPlayer.Where(p => p.activeSelf).Select(p => p.name));
        Assert.Contains(GM.PlayerPreb.transform.position, GM.RandomPlayerPositions.Select(t => t.position));
    }

    [Fact]
    public void GameStartWritesSensitivityTwoOnlyWhenUnset()
    {
        InGame();
        Assert.Equal(2f, PlayerPrefs.GetFloat("MouseSensitivity"));

        MainMenu();
        PlayerPrefs.SetFloat("MouseSensitivity", 7f);
        Play("click PlayBtn", "wait 0.1");
        Assert.Equal(7f, PlayerPrefs.GetFloat("MouseSensitivity"));
    }

    [Theory]
    [InlineData("KillingPoint", "UltimateKills", "")]
    [InlineData("GangsterPoint", "GangsterKills", "Target: ")]
    [InlineData("BikePoint", "Bike_Roaming", "Bike Driving")]
    [InlineData("CarPoint", "Vehicle_Roaming", "Vehicle Driving")]
    [InlineData("HeliPoint", "Helicopter_Roaming", "Helicopter Driving")]
    [InlineData("TankPoint", "Tank_Roaming", "Tank Driving")]
    public void EachMissionPointOffersItsTypeOfMission(string point, string missions, string detail)
    {
        InGame();
        Play(point + " OnTriggerEnter Player");
        // Reflection reads the public Level[] field named in the row, so that name has to match a
        // GameManager field exactly.
        Level[] offered = (Level[])typeof(GameManager).GetField(missions).GetValue(GM);
        Assert.Contains(GM.CurrentMission, offered);
        Assert.Equal(GM.CurrentMission.getObjective(), Txt("OfferObjectiveTxt"));
        // An empty detail makes StartsWith pass every time, so the killing row checks only the
        // objective.
        Assert.StartsWith(detail, Txt("OfferDetailTxt"));
    }

    [Fact]
    public void DecliningAnOfferStartsNothing_AcceptingStartsTheMission()
    {
        InGame();
        Play("BikePoint OnTriggerEnter Player", "click OfferNoBtn");
        Assert.False(Shown("MissionReceived"));
        Assert.False(GM.isMissionOn());

        Play("BikePoint OnTriggerEnter Player", "click OfferYesBtn");
        Assert.True(GM.isMissionOn());
        Assert.False(Shown("MissionReceived"));
        // Accepting hides the mission points; BikePoint and TankPoint are checked as a sample.
        Assert.False(Shown("BikePoint") || Shown("TankPoint"));
        Assert.True(Shown("MissionHUD"));
        Assert.False(Shown("TargetKillsTxt"));
    }

    [Fact]
    public void GangstersKilledCompleteTheMission_AndOkAddsTheReward()
    {
        InGame(1500);
        // This kill comes before the mission is taken, so the counter must still read 0/2
        // afterwards.
        Play("GameManager UpdateGangsterKills");
        Take("GangsterPoint");
        Assert.Equal("0/2", Txt("TargetKillsTxt"));
        Play("wait 1", "GameManager UpdateGangsterKills");
        Assert.Equal("1/2", Txt("TargetKillsTxt"));
        Assert.False(Shown("MissionCompleted"));

        Play("GameManager UpdateGangsterKills");
        // The reward appears on the completion panel but reaches saved cash only after OK: 1500 +
        // 500 = 2000.
        Assert.Equal("$ 500", Txt("CompletedCashTxt"));
        Assert.False(GM.isMissionOn());
        Assert.True(Shown("GangsterPoint"));

        Assert.Contains("CashTxt: $ 2000\n", Play("click CompletedOkBtn"));
        Assert.Equal(2000, Cash);
        // Kills after completion must not open the panel again.
        Play("GameManager UpdateGangsterKills", "GameManager UpdateGangsterKills");
        Assert.False(Shown("MissionCompleted"));
    }

    [Fact]
    public void GangsterMissionFailsWhenTimeRunsOutShortOfTheTarget()
    {
        InGame();
        Take("GangsterPoint");
        // With 0.5 of the 60 seconds left the timer reads 0:00 but the mission is still running;
        // the next 0.6 seconds takes it past the limit.
        Play("GameManager UpdateGangsterKills", "wait 59.5");
        Assert.Equal("0:00", Txt("TimerTxt"));
        Assert.False(Shown("MissionFailed"));

        Play("wait 0.6");
        Assert.True(Shown("MissionFailed"));
        // Substring(2) drops the leading "$ " so that the amount can be parsed.
        Assert.InRange(int.Parse(Txt("FailedCashTxt").Substring(2)), 20, 99);
        Assert.False(GM.isMissionOn());
    }

    [Theory]
    [InlineData(0, "MissionCompleted")]
    [InlineData(3, "MissionFailed")]
    public void KillingSpreeEndsAtTimeUp_FailingOnlyWithPolice(int civilianKills, string result)
    {
        InGame();
        Take("KillingPoint");
        Play("GameManager UpdateGangsterKills");
        for (int i = 0; i < civilianKills; i++) Play("GameManager UpdateCivilianKills");
        Play("wait 29.9");
        Assert.True(GM.isMissionOn());
        Play("wait 0.2");
        Assert.True(Shown(result));
        Assert.False(GM.isMissionOn());
    }

    [Fact]
    public void RideTimeCountsOnlyWhileRiding_AndCompletesTheRide()
    {
        InGame();
        Take("BikePoint");
        Play("wait 5");
        // The 5 seconds spent before mounting add nothing to RideTime.
        Assert.Equal(0f, GM.RideTime);
        Assert.Equal("Get on a bike", Txt("TimerTxt"));

        Play("GameManager setOnRiding true Bike", "wait 10");
        Assert.Equal("0:10 / 0:20", Txt("TimerTxt"));
        // Riding time is 10 + 9.8 = 19.8 seconds, under the 20-second goal, and the 5 seconds off
        // the bike do not count; the next 0.4 seconds passes 20.
        Play("GameManager setOnRiding false Bike", "wait 5", "GameManager setOnRiding true Bike", "wait 9.8");
        Assert.True(GM.isMissionOn());
        Play("wait 0.4");
        Assert.True(Shown("MissionCompleted"));
    }

    [Theory]
    [InlineData("TankPoint", "Tank", 0)]
    [InlineData("HeliPoint", "Heli", 3)]
    public void RideFailsWithoutTheTanksKillsOrWithPolice(string point, string vehicle, int civilianKills)
    {
        InGame();
        Take(point);
        for (int i = 0; i < civilianKills; i++) Play("GameManager UpdateCivilianKills");
        // Waiting 30.2 seconds goes past the 30-second limit: the tank ride fails without a
        // gangster kill, and the heli ride fails because three kills brought police.
        Play("GameManager setOnRiding true " + vehicle, "wait 30.2");
        Assert.True(Shown("MissionFailed"));
        Assert.False(Shown("MissionCompleted"));
    }

    [Fact]
    public void CivilianKillsBringPoliceInFreeRoam_AndEndingTheMissionSendsThemAway()
    {
        InGame();
        // The threat counter stops at 3: the third kill brings PoliceCar0 and a fourth brings
        // PoliceCar1.
        Play("GameManager UpdateCivilianKills", "GameManager UpdateCivilianKills");
        Assert.Equal("2/3", Txt("ThreatTxt"));
        Assert.False(Shown("PoliceCar0"));

        Play("GameManager UpdateCivilianKills");
        Assert.True(Shown("PoliceCar0") && !Shown("PoliceCar1"));
        Play("GameManager UpdateCivilianKills");
        Assert.True(Shown("PoliceCar1"));

        Take("CarPoint");
        // On a mission the pause panel's yes button means Leave, and ending the mission must also
        // clear the police and reset the threat.
        Play("click PauseBtn", "click PauseYesBtn");
        Assert.False(Shown("PoliceCar0") || Shown("PoliceCar1"));
        Assert.Equal("0/3", Txt("ThreatTxt"));
    }

    [Fact]
    public void OnAMissionWithoutPoliceKillsCountButRaiseNoThreat()
    {
        InGame();
        Take("GangsterPoint");
        // Kills still add to the civilian count, but a gangster mission never raises the threat.
        Play("GameManager UpdateCivilianKills", "GameManager UpdateCivilianKills", "GameManager UpdateCivilianKills");
        Assert.Equal("3", Txt("CivilianKillsTxt"));
        Assert.Equal("0/3", Txt("ThreatTxt"));
        Assert.False(GM.getPoliceStatus());
    }

    [Theory]
    [InlineData("AcceptCallBtn", 240f)]
    [InlineData("DeclineCallBtn", 120f)]
    public void MissionCallComesAfterTenSeconds_AndAnswersPutTheNextOneOff(string answer, float next)
    {
        InGame();
        Play("wait 9.8");
        Assert.False(Shown("CallerPanel"));
        Play("wait 0.4");
        Assert.True(Shown("CallerPanel"));

        Play("click " + answer);
        Assert.False(Shown("CallerPanel"));
        // The lower bound allows up to 0.5 seconds of countdown after answering: accepting puts
        // the next call 240 seconds away and declining puts it 120 seconds away.
        Assert.InRange(GM.NewMissionCallTime, next - 0.5f, next);
    }

    [Fact]
    public void NoMissionCallWhileOnAMission()
    {
        InGame();
        Take("BikePoint");
        // Waiting 15 seconds goes past the 10-second mark at which a call comes off a mission.
        Play("wait 15");
        Assert.False(Shown("CallerPanel"));
    }

    [Theory]
    [InlineData("PlayerDead", "Dead", 500)]
    [InlineData("PlayerBusted", "Busted", 650)]
    public void PayingTheFeeRecoversThePlayer_OnlyWithEnoughCash(string loss, string panel, int fee)
    {
        // Starting one dollar short makes the first payment fail and leave the cash as it was.
        InGame(fee - 1);
        Play("Player SetActive false", "GameManager " + loss);
        Assert.Equal("$ " + fee, Txt(panel + "FeeTxt"));
        Play("click " + panel + "PayBtn");
        Assert.True(Shown(panel + "Panel"));
        Assert.StartsWith("Not enough cash", Txt(panel + "DetailsTxt"));
        Assert.Equal(fee - 1, Cash);

        // Cash is written straight into prefs, which shows that the pay button reads the saved
        // total at click time; 1000 minus the fee remains.
        PlayerPrefs.SetInt("TotalCash", 1000);
        Play("click " + panel + "PayBtn");
        Assert.False(Shown(panel + "Panel"));
        Assert.Equal(1000 - fee, Cash);
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void VehicleShootsOnlyWithAGun()
    {
        InGame();
        Play("GameManager SetPlayerVehicle Car", "GameManager FirePlayerVehicle true");
        Assert.True(Shown("ShootBtn") && Shown("GunFire"));
        Play("GameManager FirePlayerVehicle false");
        Assert.False(Shown("GunFire"));

        // The bike gives no shoot button, so the fire call shows no gun fire either.
        Play("GameManager SetPlayerVehicle Bike false", "GameManager FirePlayerVehicle true");
        Assert.False(Shown("ShootBtn") || Shown("GunFire"));
    }

    [Fact]
    public void PauseOffAMissionResumesWithTheSavedSensitivity_AndHomeOpensTheMainMenu()
    {
        InGame();
        Play("click PauseBtn");
        Assert.Equal(new[] { "Pause", "Home", "Resume" }, new[] { Txt("PauseTitleTxt"), Txt("PauseYesLabel"), Txt("PauseNoLabel") });
        Assert.Equal(0f, Time.timeScale);

        // The label rounds 7.25 to one decimal, 7.3, while resuming hands the unrounded 7.25 to
        // the TouchPad.
        Assert.Contains("SensTxt: 7.3\n", Play("PausePanel UpdateSensTxt 7.25"));
        Play("click PauseNoBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(7.25f, UnityEngine.Object.FindObjectOfType<TouchPad>().sensitivity);

        Play("click PauseBtn", "click PauseYesBtn", "wait 0.1");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("PlayBtn"));
    }

    [Fact]
    public void PauseOnAMissionFreezesItsTime_AndLeaveEndsIt()
    {
        InGame();
        Take("GangsterPoint");
        // One second into the 60-second mission, the 5 seconds paused at timeScale 0 do not count,
        // so CurrentTime stays near 59.
        Play("wait 1", "click PauseBtn", "wait 5");
        Assert.Equal(59f, GM.CurrentTime, 1);
        Assert.Equal(new[] { "Quit", "Leave", "Continue" }, new[] { Txt("PauseTitleTxt"), Txt("PauseYesLabel"), Txt("PauseNoLabel") });

        Play("click PauseYesBtn");
        Assert.False(GM.isMissionOn());
        Assert.False(Shown("MissionHUD"));
        // After leaving, the pause panel stays open with its off-mission labels.
        Assert.Equal(new[] { "Pause", "Home" }, new[] { Txt("PauseTitleTxt"), Txt("PauseYesLabel") });
        Play("click PauseNoBtn");
        Assert.False(Shown("PausePanel"));
    }

    [Fact]
    public void MissionPrefabStaysUnderMissionControlUntilTheMissionEnds()
    {
        InGame();
        Take("TankPoint");
        // The mission's prefab is spawned as the first child of MissionControl and is gone once
        // the tank mission completes.
        Assert.Equal("MissionProps", GameObject.Find("MissionControl").transform.GetChild(0).gameObject.name);
        Assert.True(Shown("MissionProps"));

        Play("GameManager UpdateGangsterKills");
        Assert.True(Shown("MissionCompleted"));
        Assert.Equal(0, GameObject.Find("MissionControl").transform.childCount);
    }

    [Fact]
    public void EnabledMissionSwitchesItsObjects()
    {
        InGame();
        Assert.True(Shown("Traffic") && !Shown("RoadBlock"));
        // An enabling mission swaps Traffic for RoadBlock and spawns nothing under MissionControl.
        Take("HeliPoint", true);
        Assert.True(Shown("RoadBlock") && !Shown("Traffic"));
        Assert.Equal(0, GameObject.Find("MissionControl").transform.childCount);
    }
}
