// The start: does Unity's part for the game and no more. It adds the two scenes and the
// LoadingPanel prefab, loads MainMenu, then reads one command a line (see README.md) and after each
// prints every active Text. Objects with no art of their own carry a Text naming what they are.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using AldeVia;
using Invector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Example
{
    /// <summary>
    /// A prefab, so it stays out of the scene, with a Text so that copies of it, which are not
    /// prefabs, show in the listing. It is made in Start and put by BuildGamePlay into the first
    /// Level of each pair.
    /// </summary>
    static GameObject missionProps;

    public static void Main()
    {
        // Start only queues MainMenu and runs one zero-length frame, so the listing printed here
        // already shows the built menu.
        Start();
        Console.Write(Texts());
        string line;
        // Runs until input ends, and each line's output is printed before the next line is read.
        while ((line = Console.ReadLine()) != null)
        {
            // Run catches only MissingMemberException. Anything else ends up here and prints its
            // type and message but no listing, and the loop goes on. That includes a missing
            // argument after wait, or an exception thrown inside a called game method.
            try
            {
                Console.Write(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    /// <summary>
    /// Adds the scenes and the prefabs, then loads MainMenu and runs its first frame.
    /// </summary>
    public static void Start()
    {
        // Builds run later, when a frame loads the scene. The order of registration gives the
        // scene index: MainMenu is 0 and GamePlay is 1.
        Engine.AddScene("MainMenu", BuildMainMenu);
        Engine.AddScene("GamePlay", BuildGamePlay);
        // Registered under the path that BaseUI.PlayGame loads. Being a prefab, it stays out of
        // the scene, and only its copy gets Awake, OnEnable and a place in the listing.
        Engine.AddResource("LoadingPanel", Engine.Prefab("LoadingPanel").AddComponent<SceneLoading>().gameObject);
        missionProps = Engine.Prefab("MissionProps");
        missionProps.AddComponent<Text>().text = "mission props";
        // LoadScene only queues the scene. The next frame removes the old root objects, runs the
        // build, then sends Awake, OnEnable, Start and Update.
        SceneManager.LoadScene("MainMenu");
        Engine.RunFrame(0);
    }

    /// <summary>
    /// Runs one typed command and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // Runs of spaces count as one, and a blank line returns nothing, not even the listing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        try
        {
            if (words[0] == "wait")
            {
                // Each tenth of a second is one frame: wait 1.5 gives 15 frames of 0.1 seconds.
                // Math.Round rounds halves to even, so wait 0.25 gives 2.5 and then 2 frames; zero
                // or less runs none.
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 10); i > 0; i--)
                {
                    Engine.RunFrame(0.1f);
                }
            }
            else if (words[0] == "click")
            {
                // A click runs the button's listeners at once, with no frame, so anything done in
                // Start or Update waits for a later wait.
                Button button = Find(words[1]).GetComponent<Button>();
                if (button == null) throw new MissingMemberException(words[1] + " is not a button");
                button.onClick.Invoke();
            }
            else
            {
                // Any other command is an object name, a method name, then arguments, for example
                // MissionHUD SetActive true.
                Call(Find(words[0]), words[1], words.Skip(2).ToArray());
            }
        }
        catch (MissingMemberException e)
        {
            // The error message comes first, then the listing as usual.
            return e.Message + "\n" + Texts();
        }
        return Texts();
    }

    static GameObject Find(string name)
    {
        // Only active objects are found, and the first one made wins when names repeat, so a
        // hidden panel cannot be the target of a command.
        GameObject found = GameObject.Find(name);
        if (found == null) throw new MissingMemberException("no active object named " + name);
        return found;
    }

    /// <summary>
    /// Calls a method, public or not, of the object or one of its components, as the engine and the
    /// game's parts outside src/ do.
    /// </summary>
    static void Call(GameObject target, string method, string[] args)
    {
        // The GameObject is searched first, then its components in the order they were added,
        // Transform first. The first method that fits is the one called.
        foreach (object part in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            // GetMethods with these flags leaves out private methods declared in a base class. It
            // returns only the type's own methods and inherited public or protected ones.
            foreach (MethodInfo m in part.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ParameterInfo[] ps = m.GetParameters();
                // Overloads are told apart only by argument count. MissionReceived setMission
                // false takes the one-parameter form, and three words take the objective, reward
                // and time form. Where two overloads share a count, the first one reflection
                // returns is used.
                if (m.Name != method || args.Length > ps.Length || args.Length < ps.Count(p => !p.IsOptional)) continue;
                // Omitted optional parameters get their declared default.
                object[] values = ps.Select((p, i) => i < args.Length ? Arg(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                // DoNotWrapExceptions lets the method's own exception reach Main unwrapped, under
                // its real type name.
                m.Invoke(part, BindingFlags.DoNotWrapExceptions, null, values, null);
                return;
            }
        }
        // Reached when no part of the object has a method of that name taking that many arguments.
        throw new MissingMemberException(target.name + " has no method " + method + " taking " + args.Length + " arguments");
    }

    static object Arg(string word, Type type)
    {
        // GameObject and Component parameters take an active object's name, and a component that
        // object lacks gives null. Other types go through Convert.ChangeType with the invariant
        // culture, so a string argument can only be one word.
        if (type == typeof(GameObject)) return Find(word);
        if (typeof(Component).IsAssignableFrom(type)) return Find(word).GetComponent(type);
        return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static string Texts()
    {
        // One line per Text on an active object, as name: text, in the order the objects were
        // made. Prefabs and objects under inactive parents are left out.
        return string.Concat(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name + ": " + t.text + "\n"));
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // worldPositionStays false keeps the local position, and making a parent inactive hides
        // every child under it.
        if (parent != null) made.transform.SetParent(parent.transform, false);
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    static Text Txt(string name, GameObject parent, string text = "", bool active = true)
    {
        Text made = Add<Text>(name, parent, active);
        made.text = text;
        return made;
    }

    static Button Btn(string name, GameObject parent, bool active = true)
    {
        return Add<Button>(name, parent, active);
    }

    /// <summary>
    /// Engine holds back Awake and OnEnable while a build runs, so the fields set below are in
    /// place when the canvas first gets those messages after the build.
    /// </summary>
    static void BuildMainMenu()
    {
        // Each scene adds its own, since loading a scene destroys the previous one along with the
        // other root objects.
        Add<IntegrationManager>("IntegrationManager");
        MainMenu menu = Add<MainMenu>("MainMenuCanvas");
        GameObject canvas = menu.gameObject;
        menu.PlayerCashTxt = Txt("PlayerCashTxt", canvas);
        menu.SelectedPlayerNameTxt = Txt("SelectedPlayerNameTxt", canvas);
        menu.WatchVideoBtn = Btn("WatchVideoBtn", canvas);
        menu.SocializeBtn = Btn("SocializeBtn", canvas);
        menu.PlayBtn = Btn("PlayBtn", canvas);
    }

    static void BuildGamePlay()
    {
        Add<IntegrationManager>("IntegrationManager");
        Add<vGameController>("vGameController");
        Add<TouchPad>("TouchPad");
        // Three inactive root objects, PoliceCar0 to PoliceCar2, each with a Text, so a police car
        // appears in the listing once CreateAI activates it.
        Add<CreateAI>("CreateAI").PoliceVehicles = new[] { 0, 1, 2 }
            .Select(i => Txt("PoliceCar" + i, null, "police car", false).gameObject).ToArray();
        CarComponents car = Add<CarComponents>("Car");
        // Only the car gets a GunFire object, inactive at first, so haveWeapon is true for Car and
        // false for Bike.
        car.GunFire = Txt("GunFire", car.gameObject, "gun firing", false).gameObject;
        Add<CarComponents>("Bike");

        GameObject gameManager = Obj("GameManager");
        Obj("MissionControl", gameManager);
        GameManager manager = gameManager.AddComponent<GameManager>();
        // Three inactive players, tagged Player and given a Collider so that MissionPoint accepts
        // them. The last two names are the ones EventHandlers checks through their _Status keys.
        manager.AllPlayer = new[] { "Player", "Olivia Parker", "Eva Matilda" }.Select(name =>
        {
            GameObject player = Txt(name, null, "player", false).gameObject;
            player.tag = "Player";
            player.AddComponent<Collider>();
            return player;
        }).ToArray();
        manager.RandomPlayerPositions = new[] { Obj("SpawnNorth").transform, Obj("SpawnSouth").transform };
        manager.RandomPlayerPositions[0].position = new Vector3(10, 0, 120);
        manager.RandomPlayerPositions[1].position = new Vector3(-40, 0, -90);

        GameObject inventory = Obj("MissionInventory");
        manager.MissionInventory = inventory.transform;
        string[] points = { "KillingPoint", "GangsterPoint", "BikePoint", "CarPoint", "HeliPoint", "TankPoint" };
        // GetValues returns the values in declared order, so points[i] gets the i-th type:
        // KillingPoint gets Ultimate_Killing and TankPoint gets TankDestroyer_car. The six names
        // must stay in step with the six values.
        MissionPoint.LevelType[] types = (MissionPoint.LevelType[])Enum.GetValues(typeof(MissionPoint.LevelType));
        for (int i = 0; i < points.Length; i++)
        {
            Add<MissionPoint>(points[i], inventory).typeOfLevel = types[i];
        }

        // RoadBlock starts hidden and Traffic shown, and every second level of a pair shares these
        // two lists.
        GameObject[] actives = { Txt("RoadBlock", null, "road block", false).gameObject };
        GameObject[] deactives = { Txt("Traffic", null, "traffic").gameObject };
        // The second level of each pair doubles reward, time and target and is the one marked
        // isEnableMission. For GangsterKills that is 500, 60 and 2 against 1000, 120 and 4. Only
        // the first level gets MissionPrefab.
        Func<string, string, int, float, int, bool, Level[]> pair = (a, b, reward, time, target, police) => new[]
        {
            new Level { objectiveOfLevel = a, rewardOfLevel = reward, timeToComplete = time, target = target, activatePolice = police, MissionPrefab = missionProps },
            new Level { objectiveOfLevel = b, rewardOfLevel = reward * 2, timeToComplete = time * 2, target = target * 2, activatePolice = police,
                        isEnableMission = true, Actives = actives, Deactives = deactives }
        };
        manager.UltimateKills = pair("Kill as many as you can", "Spree through the closed streets", 300, 30, 0, true);
        manager.GangsterKills = pair("Kill the gangsters downtown", "Kill the gangsters behind the road block", 500, 60, 2, false);
        manager.Bike_Roaming = pair("Ride a bike", "Ride a bike through the closed streets", 200, 20, 0, true);
        manager.Vehicle_Roaming = pair("Drive a car", "Drive a car through the closed streets", 250, 25, 0, true);
        manager.Helicopter_Roaming = pair("Fly the helicopter", "Fly over the road block", 400, 30, 0, true);
        manager.Tank_Roaming = pair("Destroy a car with the tank", "Destroy cars at the road block", 600, 30, 1, true);

        UIManager ui = Add<UIManager>("Canvas");
        GameObject canvas = ui.gameObject;
        manager.ActionBtn = Btn("ActionBtn", canvas, false).gameObject;
        ui.CashTxt = Txt("CashTxt", canvas);
        ui.CivilianKillsTxt = Txt("CivilianKillsTxt", canvas, "0");
        ui.ThreatTxt = Txt("ThreatTxt", canvas, "0/3");
        // Hidden until UIManager.UpdateHUDUI activates it, and TimerTxt and TargetKillsTxt stay
        // hidden with it.
        ui.MissionHUD = Obj("MissionHUD", canvas, false);
        ui.TimerTxt = Txt("TimerTxt", ui.MissionHUD);
        ui.TargetKillsTxt = Txt("TargetKillsTxt", ui.MissionHUD);
        ui.ShootBtn = Btn("ShootBtn", canvas, false);

        // The panel starts hidden while its caption and buttons are active, so all three show once
        // the panel is activated.
        ui.CallerPanel = Obj("CallerPanel", canvas, false);
        Txt("CallerTxt", ui.CallerPanel, "Incoming call: a new mission is waiting");
        ui.AcceptCallBtn = Btn("AcceptCallBtn", ui.CallerPanel);
        ui.DeclineCallBtn = Btn("DeclineCallBtn", ui.CallerPanel);

        // Inactive, so MissionReceivedUI.OnEnable wires its buttons only when the panel is shown,
        // after the fields below are set.
        MissionReceivedUI offer = ui.MissionReceived = Add<MissionReceivedUI>("MissionReceived", canvas, false);
        offer.ObjectiveTxt = Txt("OfferObjectiveTxt", offer.gameObject);
        offer.RewardTxt = Txt("OfferRewardTxt", offer.gameObject);
        offer.TimeTxt = Txt("OfferTimeTxt", offer.gameObject);
        offer.DetailTxt = Txt("OfferDetailTxt", offer.gameObject);
        offer.YesBtn = Btn("OfferYesBtn", offer.gameObject);
        offer.NoBtn = Btn("OfferNoBtn", offer.gameObject);

        // Names follow the argument: status("Completed") makes MissionCompleted with
        // CompletedObjectiveTxt, CompletedMessageTxt, CompletedCashTxt and CompletedOkBtn.
        Func<string, MissionStatusUI> status = name =>
        {
            MissionStatusUI panel = Add<MissionStatusUI>("Mission" + name, canvas, false);
            panel.ObjectiveTxt = Txt(name + "ObjectiveTxt", panel.gameObject);
            panel.MessageTxt = Txt(name + "MessageTxt", panel.gameObject);
            panel.CashTxt = Txt(name + "CashTxt", panel.gameObject);
            panel.OkBtn = Btn(name + "OkBtn", panel.gameObject);
            return panel;
        };
        ui.MissionCompleted = status("Completed");
        ui.MissionFailed = status("Failed");

        // recovery("Dead") makes DeadPanel with DeadDetailsTxt, DeadFeeTxt and DeadPayBtn, and
        // Busted follows the same pattern.
        Func<string, RecoveryUI> recovery = name =>
        {
            RecoveryUI panel = Add<RecoveryUI>(name + "Panel", canvas, false);
            panel.DetailsTxt = Txt(name + "DetailsTxt", panel.gameObject);
            panel.FeeTxt = Txt(name + "FeeTxt", panel.gameObject);
            panel.PayBtn = Btn(name + "PayBtn", panel.gameObject);
            return panel;
        };
        ui.playerDeadUI = recovery("Dead");
        ui.Busted = recovery("Busted");

        GameplayPause pause = Add<GameplayPause>("PausePanel", canvas, false);
        pause.TitleTxt = Txt("PauseTitleTxt", pause.gameObject);
        pause.DescriptionTxt = Txt("PauseDescriptionTxt", pause.gameObject);
        pause.YesBtn = Btn("PauseYesBtn", pause.gameObject);
        // Empty label Texts under the Yes and No buttons, listed while the pause panel is open.
        Txt("PauseYesLabel", pause.YesBtn.gameObject);
        pause.NoBtn = Btn("PauseNoBtn", pause.gameObject);
        Txt("PauseNoLabel", pause.NoBtn.gameObject);
        pause.SensSlider = Add<Slider>("SensSlider", pause.gameObject);
        pause.SensTxt = Txt("SensTxt", pause.gameObject);
        // What the scene's inspector wires in Unity: the pause button opens the pause panel.
        Btn("PauseBtn", canvas).onClick.AddListener(() => { pause.gameObject.SetActive(true); });
    }
}
