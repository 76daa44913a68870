// The host's scenes: there are no scene files, so each scene's objects are built here in code, with
// blank placeholders for UI and art (a Text where the game sets one, an Image where it reads one).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders are registered under scene names, and each load clears Panels and rebuilds the
/// whole object tree in code. Components get their fields wired by hand. The toggleable panels are
/// recorded in Panels for `show`.
/// </summary>
public static class Scenes
{
    /// <summary>The panels that `show` lists when they are on.</summary>
    public static List<GameObject> Panels = new List<GameObject>();

    /// <summary>
    /// Index p matches the "ClickedCarpart" value p + 1 and the order of BuyPopUpManager's
    /// PartNames. Both the part icons and the popup pictures are built in this order.
    /// </summary>
    static readonly string[] PartNames = { "Engine", "Tyre", "Exaust", "Body", "DiskBrake", "Suspension" };

    public static void Register()
    {
        Add("PreMenu", PreMenuScene);
        Add("Loading", LoadingScene);
        Add("Menu", MenuScene);
        Add("LevelComplete", LevelCompleteScene);
        Add("LevelFail", LevelFailScene);
        // Registers Level1 to Level36, which is 36 scenes in three weather groups of 12.
        for (int n = 1; n <= 36; n++)
        {
            // C# shares one `for` variable across iterations, so without this copy every lambda
            // would build level 37.
            int level = n;
            Add("Level" + n, () => LevelScene(level));
        }
    }

    static void Add(string name, System.Action builder)
    {
        Engine.AddScene(name, () =>
        {
            // Panels is cleared before each build, so `show` lists only the new scene's panels;
            // the builder's Panel calls fill it again.
            Panels.Clear();
            builder();
        });
    }

    /// <summary>
    /// The mode of a level: levels 1, 5, 9 ... drift, 2, 6, 10 ... time, 3, 7, 11 ... one-vs-one and
    /// 4, 8, 12 ... elimination.
    /// </summary>
    public static int ModeOf(int level) { return (level - 1) % 4; }

    /// <summary>
    /// Every scene object is created here. The parent is attached when given, and the active flag
    /// is then applied.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Panels start inactive by default and are recorded for `show`.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool active = false)
    {
        GameObject o = Obj(name, parent, active);
        Panels.Add(o);
        return o;
    }

    static Text Txt(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }

    static Image Img(string name, GameObject parent) { return Obj(name, parent).AddComponent<Image>(); }

    /// <summary>
    /// Names are numbered from 1: Objs("CheckPoint", 4, ...) gives CheckPoint1 to CheckPoint4.
    /// </summary>
    static GameObject[] Objs(string prefix, int count, GameObject parent, bool active)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++) list[i] = Obj(prefix + (i + 1), parent, active);
        return list;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] list = new Sprite[count];
        for (int i = 0; i < count; i++) list[i] = new Sprite(prefix + (i + 1));
        return list;
    }

    static Material[] Materials(string prefix)
    {
        // Twelve materials, prefix1 to prefix12, one per colour slot.
        Material[] list = new Material[12];
        for (int i = 0; i < 12; i++) list[i] = new Material(prefix + (i + 1));
        return list;
    }

    static AudioSource Audio(string name, GameObject parent) { return Obj(name, parent).AddComponent<AudioSource>(); }

    /// <summary>A car with body, glass and four tyres painted by its CarColorChanger.</summary>
    static GameObject CarModel(int number, GameObject parent, Material[][] materials)
    {
        // Cars are built inactive, so the car selection code decides which one appears.
        GameObject car = Obj("Car" + number, parent, false);
        CarColorChanger colors = car.AddComponent<CarColorChanger>();
        // Sets the public bool field IsPlayer<number> by reflection, so car 3 gets IsPlayer3. A
        // missing field makes GetField return null, and SetValue then throws.
        typeof(CarColorChanger).GetField("IsPlayer" + number).SetValue(colors, true);
        colors.Body = Obj("Body", car);
        colors.Glass = Obj("Glass", car);
        colors.Tyre1 = Obj("Tyre1", car);
        colors.Tyre2 = Obj("Tyre2", car);
        colors.Tyre3 = Obj("Tyre3", car);
        colors.Tyre4 = Obj("Tyre4", car);
        // Each part needs a MeshRenderer, because Show reads the part's material from it.
        foreach (GameObject part in new[] { colors.Body, colors.Glass, colors.Tyre1, colors.Tyre2, colors.Tyre3, colors.Tyre4 }) part.AddComponent<MeshRenderer>();
        // The index order follows CarMaterials: 0 body, 1 tyre, 2 glass. Every car built from one
        // call shares the same arrays.
        colors.CarBodyColors = materials[0];
        colors.CarTyreColors = materials[1];
        colors.CarGlassColors = materials[2];
        return car;
    }

    /// <summary>
    /// A fresh set per call; the menu and each level call it separately.
    /// </summary>
    static Material[][] CarMaterials() { return new[] { Materials("Body"), Materials("Tyre"), Materials("Glass") }; }

    static void PreMenuScene()
    {
        GameObject root = Obj("PreMenu", null);
        root.AddComponent<PreMenu>();
        // PreMenu and Loading sit on the same root object and share its loading bar and percent
        // text.
        Loading loading = root.AddComponent<Loading>();
        loading.LoadingImage = Img("LoadingBar", root);
        loading.Percenttext = Txt("LoadingPercent", root);
        // A separate root object, not under PreMenu, that holds the sound and config components.
        GameObject systems = Obj("GameSystems", null);
        SoundController sound = systems.AddComponent<SoundController>();
        sound.MenuSound = Audio("MenuMusic", systems);
        sound.AreaSound = Audio("RaceMusic", systems);
        sound.CarselSound = Audio("CarSelectionMusic", systems);
        sound.LevelCompleteSound = Audio("LevelCompleteMusic", systems);
        sound.LevelfailSound = Audio("LevelFailMusic", systems);
        sound.ButtonSound1 = Audio("ButtonClick", systems);
        // These four components get no fields set here.
        systems.AddComponent<InAppPurchaseManager>();
        systems.AddComponent<GSConfig>();
        systems.AddComponent<gameConfigs>();
        systems.AddComponent<PlusButtonsAPIExample>();
    }

    static void LoadingScene()
    {
        GameObject root = Obj("Loading", null);
        Loading loading = root.AddComponent<Loading>();
        loading.LoadingImage = Img("LoadingBar", root);
        loading.Percenttext = Txt("LoadingPercent", root);
        loading.Text1 = Obj("Text1", root);
        loading.Text2 = Obj("Text2", root);
    }

    static void MenuScene()
    {
        GameObject root = Obj("MenuRoot", null);
        MenuManager menu = root.AddComponent<MenuManager>();
        MenuInst menuInst = root.AddComponent<MenuInst>();
        // All nine panels start inactive, because Panel defaults to off.
        GameObject menuObj = Panel("MenuObj", root);
        GameObject carSelObj = Panel("CarSelObj", root);
        GameObject customizeObj = Panel("CustomizeObj", root);
        GameObject partPopup = Panel("PartBuyPopup", root);
        GameObject colorPopup = Panel("ColorBuyPopup", root);
        GameObject levelSelObj = Panel("LevelSelObj", root);
        GameObject storeObj = Panel("StoreObj", root);
        GameObject settingsObj = Panel("SettingsObj", root);
        GameObject exitPageObj = Panel("ExitPageObj", root);

        // MenuManager and MenuInst are given the same menu panel object, so changes made through
        // either component land on it.
        menu.MenuObj = menu.MenuObj1 = menuInst.MenuObj = menuObj;
        menu.CarSelOBj = menuInst.CarSelObj = carSelObj;
        menu.LevelSelObj = menuInst.LevelSelObj = levelSelObj;
        menu.StoreObj = menuInst.StoreObj = storeObj;
        menu.SettingsObj = settingsObj;
        menu.ExitPageObj = exitPageObj;
        menu.TotalScroreAvailable = Txt("MenuCoins", menuObj);
        menu.MissionCountText = Txt("MenuMissions", menuObj);

        ExitPAgeScript exitPage = exitPageObj.AddComponent<ExitPAgeScript>();
        exitPage.MenuObj = menuObj;
        exitPage.ExitPageObj = exitPageObj;

        // The cars on show, and the camera that orbits them.
        GameObject garage = Obj("Garage", null);
        Material[][] materials = CarMaterials();
        GameObject[] cars = new GameObject[12];
        // Cars Car1 to Car12, each with IsPlayer<n> set for its own number and all inactive.
        for (int n = 1; n <= 12; n++) cars[n - 1] = CarModel(n, garage, materials);
        GameObject camera = Obj("SelectionCamera", garage);
        // The camera starts 5 units behind the CarSpot at the origin; Show prints its yaw.
        camera.transform.position = new Vector3(0, 0, -5);
        OrbitCamera orbit = camera.AddComponent<OrbitCamera>();
        orbit.TrainSelection = true;
        orbit.target = Obj("CarSpot", garage).transform;

        CarSelManager carSel = carSelObj.AddComponent<CarSelManager>();
        carSel.AllPlayerCars = cars;
        // PartsOfCar1 to PartsOfCar12, all inactive, each holding the six part icons for that car.
        carSel.AllPlayerCarsParts = Objs("PartsOfCar", 12, carSelObj, false);
        GameObject[][] icons = new GameObject[6][];
        for (int p = 0; p < 6; p++)
        {
            icons[p] = new GameObject[12];
            for (int n = 0; n < 12; n++)
            {
                // icons[p][n] is part p of car n + 1. For p = 1 and n = 2 this gives "Car3Tyre"
                // under PartsOfCar3.
                icons[p][n] = Obj("Car" + (n + 1) + PartNames[p], carSel.AllPlayerCarsParts[n]);
                icons[p][n].AddComponent<Image>();
            }
        }
        carSel.CarsEngineBuyedImage = icons[0];
        carSel.CarsTyreBuyedImage = icons[1];
        carSel.CarsExaustBuyedImage = icons[2];
        carSel.CarsBodyBuyedImage = icons[3];
        carSel.CarsDiskBrakeBuyedImage = icons[4];
        carSel.CarsSuspensionBuyedImage = icons[5];
        carSel.CarEnginePartsPrices = new int[12];
        carSel.CarTyrePartsPrices = new int[12];
        carSel.CarExaustPartsPrices = new int[12];
        carSel.CarBodyPartsPrices = new int[12];
        carSel.CarBrakePartsPrices = new int[12];
        carSel.CarSuspensionPartsPrices = new int[12];
        // Prices are a base amount times the car number, at index n - 1. Car 4's body costs 600 ×
        // 4 = 2400.
        for (int n = 1; n <= 12; n++)
        {
            carSel.CarEnginePartsPrices[n - 1] = 500 * n;
            carSel.CarTyrePartsPrices[n - 1] = 300 * n;
            carSel.CarExaustPartsPrices[n - 1] = 400 * n;
            carSel.CarBodyPartsPrices[n - 1] = 600 * n;
            carSel.CarBrakePartsPrices[n - 1] = 350 * n;
            carSel.CarSuspensionPartsPrices[n - 1] = 450 * n;
        }
        carSel.LockImageForCarPart = new Sprite("PartLocked");
        carSel.UnlockImageForCarPart = new Sprite("PartOwned");
        carSel.BuyPopupObj = partPopup;
        carSel.CustomizeObj = customizeObj;
        carSel.CarSelObj = carSelObj;
        carSel.MenuObj = menuObj;
        carSel.LevelSelobj = levelSelObj;
        carSel.StoreObj = storeObj;
        carSel.NextBtn = Obj("CarNextBtn", carSelObj);
        carSel.PrevBtn = Obj("CarPrevBtn", carSelObj);
        carSel.CarLockText = Txt("CarLock", carSelObj);
        carSel.TotalScroreAvailable = Txt("CarSelCoins", carSelObj);
        carSel.MissionCountText = Txt("CarSelMissions", carSelObj);

        BuyPopUpManager partBuy = partPopup.AddComponent<BuyPopUpManager>();
        partBuy.Price = Txt("PartPrice", partPopup);
        partBuy.CarParts = new GameObject[6];
        // Picture p belongs to ClickedCarpart p + 1, and all start hidden. BuyPopUpManager hides
        // the picture at ClickedCarpart - 1 after a buy.
        for (int p = 0; p < 6; p++) partBuy.CarParts[p] = Obj("PartPicture" + PartNames[p], partPopup, false);

        CustomizeNew customize = customizeObj.AddComponent<CustomizeNew>();
        customize.Playercarcolors = Objs("Swatches", 12, customizeObj, false);
        for (int n = 1; n <= 12; n++)
        {
            // Swatch k of car n is coloured (k/12, n/12, 0.5). Car 2's swatch 6 is (0.5, 0.167,
            // 0.5).
            for (int k = 1; k <= 12; k++) Img("Swatch" + n + "_" + k, customize.Playercarcolors[n - 1]).color = new Color(k / 12f, n / 12f, 0.5f);
            // Sets Player<n>CarBodyColours to a new array of twelve null entries; a missing field
            // would make SetValue throw.
            typeof(CustomizeNew).GetField("Player" + n + "CarBodyColours").SetValue(customize, new Image[12]);
        }
        // ColorLock1 to ColorLock12, all active at the start.
        customize.PlayerColorLocks = Objs("ColorLock", 12, customizeObj, true);
        customize.SelectedImage = Sprites("TabSelected", 4);
        customize.UnSelectedImage = Sprites("TabUnselected", 4);
        customize.OriginalImges = new GameObject[4];
        string[] tabs = { "BodyTab", "TyreTab", "GlassTab", "DriftTab" };
        // The tabs are in the order Body, Tyre, Glass, Drift, matching the four entries of each
        // sprite array.
        for (int t = 0; t < 4; t++) customize.OriginalImges[t] = Img(tabs[t], customizeObj).gameObject;
        customize.BuyPopup = colorPopup;
        customize.CarSelCanvas = carSelObj;
        customize.CustomizeCanvas = customizeObj;
        customize.LevelSelObj = levelSelObj;
        customize.StoreObj = storeObj;
        customize.TotalScroreAvailable = Txt("CustomizeCoins", customizeObj);
        customize.MissionCountText = Txt("CustomizeMissions", customizeObj);

        // Added to the customize panel, while its swatch, price and popup fields point into the
        // colour popup.
        BuyPopupForColors colorBuy = customizeObj.AddComponent<BuyPopupForColors>();
        colorBuy.ColorImage = Img("ColorSwatch", colorPopup);
        colorBuy.price = Txt("ColorPrice", colorPopup);
        colorBuy.BupPopup = colorPopup;

        LevelSelectionPanel(levelSelObj, carSelObj, storeObj);

        StoreManager store = storeObj.AddComponent<StoreManager>();
        store.MenuObj = menuObj;
        store.StoreObj = storeObj;
        store.SettingsObj = settingsObj;
        store.CarSelObj = carSelObj;
        store.LevelSelObj = levelSelObj;
        store.TotalScroreAvailable = Txt("StoreCoins", storeObj);
        store.MissionCountText = Txt("StoreMissions", storeObj);
        store.BuyPrices = new Text[7];
        // Index 0 is NoAdsPrice; indexes 1 to 6 are Pack1Price to Pack6Price.
        for (int i = 0; i < 7; i++) store.BuyPrices[i] = Txt(i == 0 ? "NoAdsPrice" : "Pack" + i + "Price", storeObj);

        Settings settings = settingsObj.AddComponent<Settings>();
        settings.MenuObj = menuObj;
        settings.SettingsObj = settingsObj;
        settings.StoreObj = storeObj;
        settings.CarSelObj = carSelObj;
        settings.LevelSelObj = levelSelObj;
        settings.MusicOn = Obj("SettingsMusicOn", settingsObj);
        settings.MusicOff = Obj("SettingsMusicOff", settingsObj);
        settings.SoundOn = Obj("SettingsSoundOn", settingsObj);
        settings.SoundOff = Obj("SettingsSoundOff", settingsObj);
        settings.Control1 = Obj("SettingsControl1", settingsObj);
        settings.Control2 = Obj("SettingsControl2", settingsObj);
        settings.Control3 = Obj("SettingsControl3", settingsObj);
        settings.TotalScroreAvailable = Txt("SettingsCoins", settingsObj);
        settings.MissionCountText = Txt("SettingsMissions", settingsObj);
    }

    static void LevelSelectionPanel(GameObject levelSelObj, GameObject carSelObj, GameObject storeObj)
    {
        LevelSelection levels = levelSelObj.AddComponent<LevelSelection>();
        levels.ModeSelObj = Obj("ModeSelObj", levelSelObj);
        levels.ModesSelected = new GameObject[3];
        string[] modes = { "Summer", "Winter", "Rainy" };
        GameObject[] grids = new GameObject[3], pages1 = new GameObject[3], pages2 = new GameObject[3];
        Image[][] images = new Image[3][];
        levels.TotalLevelsInMode = new GameObject[36];
        levels.LockedLevels = new GameObject[36];
        for (int m = 0; m < 3; m++)
        {
            levels.ModesSelected[m] = Img(modes[m] + "ModeBtn", levels.ModeSelObj).gameObject;
            // Each weather grid is an inactive panel. Page 1 under it is active and page 2 is
            // inactive.
            grids[m] = Panel(modes[m] + "Levels", levelSelObj);
            pages1[m] = Obj(modes[m] + "Page1", grids[m]);
            pages2[m] = Obj(modes[m] + "Page2", grids[m], false);
            images[m] = new Image[12];
            for (int k = 0; k < 12; k++)
            {
                // The level is 12m + k + 1, with buttons k 0 to 5 on page 1 and the rest on page
                // 2. Winter (m = 1) with k = 7 is level 20, on page 2.
                int level = 12 * m + k + 1;
                images[m][k] = Img("LevelBtn" + level, k < 6 ? pages1[m] : pages2[m]);
                levels.TotalLevelsInMode[level - 1] = images[m][k].gameObject;
                // Each level button holds its lock object as a child, and both arrays are indexed
                // by level - 1.
                levels.LockedLevels[level - 1] = Obj("LevelLock" + level, images[m][k].gameObject);
            }
        }
        levels.SummerLevels = grids[0];
        levels.WinterLevels = grids[1];
        levels.RainyLevels = grids[2];
        levels.SummerLevelPart1 = pages1[0];
        levels.SummerLevelsPar2 = pages2[0];
        levels.WinterLevelsPart1 = pages1[1];
        levels.WinterLevelsPart2 = pages2[1];
        levels.RainyLevelsPart1 = pages1[2];
        levels.RainyLevelsPart2 = pages2[2];
        levels.SummerLevelImages = images[0];
        levels.WinterLevelsImages = images[1];
        levels.RainyLevelImages = images[2];
        levels.SummerUnSelectedLevels = Sprites("SummerLevel", 12);
        levels.SummerSelectedLevels = Sprites("SummerLevelSelected", 12);
        levels.WinterUnSelectedLevels = Sprites("WinterLevel", 12);
        levels.WinterSelectedLevels = Sprites("WinterLevelSelected", 12);
        levels.RainyUnSelectedLevels = Sprites("RainyLevel", 12);
        levels.RainySelectedLevels = Sprites("RainyLevelSelected", 12);
        levels.ModesUnselected = Sprites("ModeUnselected", 3);
        levels.Modesselected = Sprites("ModeSelected", 3);
        levels.ContinueBtn = Obj("ContinueBtn", levelSelObj);
        levels.NextBtn = Obj("LevelNextBtn", levelSelObj);
        levels.PrevBtn = Obj("LevelPrevBtn", levelSelObj);
        levels.ModeBackBtn = Obj("ModeBackBtn", levelSelObj);
        levels.LevelsBackBtn = Obj("LevelsBackBtn", levelSelObj);
        levels.Levelsobj = levelSelObj;
        levels.CarSelObj = carSelObj;
        levels.StoreObj = storeObj;
        levels.TotalScroreAvailable = Txt("LevelSelCoins", levelSelObj);
        levels.MissionCountText = Txt("LevelSelMissions", levelSelObj);
    }

    /// <summary>A level: drift or time levels spawn the selected car from a prefab; race levels have every car in the scene.</summary>
    static void LevelScene(int level)
    {
        int mode = ModeOf(level);
        // Modes 2 and 3 are the race modes. Level 7 gives (7 - 1) % 4 = 2, a one-vs-one race.
        bool isRace = mode >= 2;
        GameObject root = Obj("Level", null);
        GameManager game = root.AddComponent<GameManager>();
        game.IsDriftingLevel = mode == 0;
        game.IsTimeLevel = mode == 1;
        game.IsOneVersOneLevel = mode == 2;
        game.IsInfectionMode = mode == 3;
        // Races get 300 s and other levels 60 s. The drift target is 500 for drift, 100 for time
        // and 0 for races. Laps are 2 for one-vs-one, 4 for elimination and 0 otherwise.
        game.time_to_complete = isRace ? 300f : 60f;
        game.TargetDriftingPoints = mode == 0 ? 500 : mode == 1 ? 100 : 0;
        game.TotalLapsForOneVersOneLevel = mode == 2 ? 2 : mode == 3 ? 4 : 0;

        GameObject hud = Obj("HUD", root);
        game.PresentDriftPoint = Txt("DriftPoints", hud);
        game.TotalDroftPoints = Txt("TotalDriftPoints", hud);
        game.PresentTimeLeftText = Txt("TimeLeft", hud);
        // The TimeLeft text is disabled, so `show` hides it until it is enabled.
        game.PresentTimeLeftText.enabled = false;
        game.AddedTimeText = Txt("AddedTime", hud);
        game.AddedTimeText.gameObject.SetActive(false);
        game.ThreeObj = Panel("Three", hud);
        game.TwoObj = Panel("Two", hud);
        game.OneObj = Panel("One", hud);
        game.GoObj = Panel("Go", hud);
        game.BlackLightImageObj = Obj("BlackLightImage", hud);
        game.WellDoneObj = Panel("WellDone", hud);
        game.BetterLuckObj = Panel("BetterLuck", hud);
        game.LevelFailText = Txt("LevelFailText", game.BetterLuckObj);
        game.InstObj = Panel("Instructions", hud);
        game.MapObj = Obj("Map", hud);
        game.CamForPlayer = Obj("PlayerCamera", root);
        // WrongWay is the only HUD panel that starts active.
        GameObject wrongWay = Panel("WrongWay", hud, true);
        // One Lap text is shared by all twelve cars' lap checkers.
        Text lapText = Txt("Lap", hud);

        GameObject pauseCanvas = Panel("PauseCanvas", root);
        // The same canvas is GameManager's PauseObj and the pause component's own PauseObj.
        game.PauseObj = pauseCanvas;
        PauseScripr pause = pauseCanvas.AddComponent<PauseScripr>();
        pause.PauseObj = pauseCanvas;
        pause.MapObj = game.MapObj;
        pause.MusicOn = Obj("PauseMusicOn", pauseCanvas);
        pause.MusicOff = Obj("PauseMusicOff", pauseCanvas);
        pause.SoundOn = Obj("PauseSoundOn", pauseCanvas);
        pause.SoundOff = Obj("PauseSoundOff", pauseCanvas);
        pause.Control1 = Obj("PauseControl1", pauseCanvas);
        pause.Control2 = Obj("PauseControl2", pauseCanvas);
        pause.Control3 = Obj("PauseControl3", pauseCanvas);
        pause.TotalScroreAvailable = Txt("PauseCoins", pauseCanvas);

        GameObject reward = Panel("RewardObj", root);
        game.RewardObj = reward;
        LevelComplete complete = reward.AddComponent<LevelComplete>();
        complete.TotalScore = Txt("RewardTotalScore", reward);
        complete.LevelScore = Txt("RewardLevelScore", reward);
        complete.LevelNum = Txt("RewardLevelNum", reward);
        complete.TotalScroreAvailable = Txt("RewardCoins", reward);
        complete.MissionCountText = Txt("RewardMissions", reward);

        // The track: waypoints along +z, checkpoints with only the start line on, the finish.
        GameObject world = Obj("LevelWorld", root);
        game.LevelsObj = world;
        GameObject waypoints = Obj("Waypoints", world);
        waypoints.AddComponent<RenAmeWaypoints>().RenamedObjectsParent = waypoints;
        // Eight waypoints at z = 0, 20, ... 140, all named "Waypoint". Named therefore returns
        // only the first of them.
        for (int i = 0; i < 8; i++)
        {
            GameObject point = Obj("Waypoint", waypoints);
            point.tag = "WrongwayTrig";
            point.transform.position = new Vector3(0, 0, 20 * i);
            point.AddComponent<Collider>();
        }
        GameObject[] checkPoints = Objs("CheckPoint", 4, world, false);
        foreach (GameObject point in checkPoints)
        {
            point.tag = "CheckPoint";
            point.AddComponent<Collider>();
        }
        // Every checkpoint starts inactive except CheckPoint1.
        checkPoints[0].SetActive(true);
        // The finish is active only in drift and time levels. In races, "enter Finish" reports it
        // is not there until it is turned on.
        game.LevelCompleteObj = Obj("Finish", world, !isRace);
        game.LevelCompleteObj.tag = "LevelCompleteObj";
        game.LevelCompleteObj.AddComponent<Collider>();
        if (mode == 1)
        {
            // Only time levels get TimePickup1 and TimePickup2, each adding 10.
            foreach (GameObject pickup in Objs("TimePickup", 2, world, true))
            {
                pickup.tag = "AddTime";
                pickup.AddComponent<Collider>();
                pickup.AddComponent<AmountOfTimeToAdd>().TimeToAdd = 10;
            }
        }

        // The player's cars, one per car number.
        Material[][] materials = CarMaterials();
        GameObject[] cars = new GameObject[12];
        for (int n = 1; n <= 12; n++)
        {
            // Level cars have no parent, unlike the garage cars.
            GameObject car = CarModel(n, null, materials);
            car.tag = "Player";
            car.AddComponent<Collider>();
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<Car>();
            PlayerLapChecker laps = car.AddComponent<PlayerLapChecker>();
            laps.TotalCheckPointsObj = checkPoints;
            laps.CurrentLapText = lapText;
            CheckingWrongWay wrong = car.AddComponent<CheckingWrongWay>();
            wrong.WayPointsParent = waypoints;
            wrong.WrongWayObj = wrongWay;
            Obj("HeadLightsNew", car);
            // In races the array holds these scene cars, which stay inactive. Otherwise it holds
            // what Engine.MakePrefab returns for the still-inactive car, and the car built here is
            // then switched on.
            cars[n - 1] = isRace ? car : Engine.MakePrefab(car);
            car.SetActive(!isRace);
        }
        InstCar instCar = root.AddComponent<InstCar>();
        instCar.AllPlayerCars = cars;
        instCar.IsAiLevel = isRace;

        if (isRace)
        {
            // One AI car in one-vs-one and three in elimination, named AICar1 and up.
            game.AiVehicles = Objs("AICar", mode == 2 ? 1 : 3, root, true);
            RaceManager race = root.AddComponent<RaceManager>();
            race.PositionText = Txt("Position", hud);
            // Slot 0 is car 1's Car, and the AI cars fill slots 1 onward; elimination gives 4
            // slots.
            race.allCars = new Car[game.AiVehicles.Length + 1];
            race.allCars[0] = cars[0].GetComponent<Car>();
            for (int i = 0; i < game.AiVehicles.Length; i++)
            {
                GameObject ai = game.AiVehicles[i];
                ai.tag = "AI";
                ai.AddComponent<Collider>();
                // AI controllers start with canControl off, so "drive" prints "the car can't move"
                // until that changes.
                ai.AddComponent<RCC_CarControllerV3>().canControl = false;
                race.allCars[i + 1] = ai.AddComponent<Car>();
            }
        }

        EnableParticles particles = root.AddComponent<EnableParticles>();
        // Levels 13 to 24 are snow and 25 to 36 are rain, matching the Winter and Rainy grids;
        // levels 1 to 12 have neither.
        particles.IsSnowMode = level >= 13 && level <= 24;
        particles.IsRainyMode = level >= 25;
        // Both weather panels start inactive, whatever the level's weather flags are.
        particles.SnowObj = Panel("Snow", root);
        particles.RainObj = Panel("Rain", root);
        CarLightsEnable lights = root.AddComponent<CarLightsEnable>();
        lights.LightEnable = Obj("LightOnBtn", hud);
        lights.LightDisable = Obj("LightOffBtn", hud);
        root.AddComponent<RuntimeMeshBatcherController>();
        root.AddComponent<CallRunTimeBatcher>();
    }

    static void LevelCompleteScene()
    {
        // Here the root itself is the panel, and it is built active.
        GameObject root = Panel("LevelCompleteObj", null, true);
        LevelComplete complete = root.AddComponent<LevelComplete>();
        complete.TotalScore = Txt("TotalScore", root);
        complete.LevelScore = Txt("LevelScore", root);
        complete.LevelNum = Txt("LevelNum", root);
        complete.TotalScroreAvailable = Txt("Coins", root);
        complete.MissionCountText = Txt("Missions", root);
    }

    static void LevelFailScene()
    {
        // Same as the complete scene: an active root panel that holds only the coin and mission
        // texts.
        GameObject root = Panel("LevelFailObj", null, true);
        LevelFail fail = root.AddComponent<LevelFail>();
        fail.TotalScroreAvailable = Txt("Coins", root);
        fail.MissionCountText = Txt("Missions", root);
    }
}
