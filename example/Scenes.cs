/*
 * Builds each scene's objects and wires them into the public fields of the game scripts. Boot
 * gives Engine one builder per scene, in build-index order. Engine calls that builder on every
 * load of the scene, so each visit starts with new objects. Every builder first calls Common,
 * which resets the shared Canvas field that later UI objects are parented to. Make creates active,
 * positioned objects, and Hidden creates switched-off, tagged templates. Segment, Vehicle and
 * Trigger build road pieces and traffic from these.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the game's three scenes, named as the scripts' fields name them, by build
/// index: 0 MainMenu, 1 Shop, 2 EnvironmentCreation. Art is a blank placeholder object; prefabs are
/// switched-off objects that the scripts copy.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The x positions of the four lanes, 3.75 apart. Segment puts SpwanPoint1-4 at these
    /// positions, and Move's clamp of -9.8 to 8.53 keeps all four within reach.
    /// </summary>
    static readonly float[] Lanes = { -7.5f, -3.75f, 0, 3.75f };
    /// <summary>
    /// Set by Common. Every builder calls Common first, so its UI is parented to this scene's
    /// canvas and not the last scene's.
    /// </summary>
    static GameObject Canvas;

    /// <summary>
    /// The order here fixes the build indices that LoadLevel by number and Application.loadedLevel
    /// use.
    /// </summary>
    public static void Boot() =>
        Engine.Boot(("MainMenu", MainMenu), ("Shop", Shop), ("EnvironmentCreation", EnvironmentCreation));

    /// <summary>
    /// The GameObject constructor adds the object to Engine.Objects, which Load has just replaced,
    /// so the object belongs to the scene being built. The parent is set first because the
    /// coordinates are local: a child at z -10 sits 10 behind its parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Returns the component, so callers use .gameObject where a field needs the object.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new() =>
        Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Frames, contacts and Show all skip inactive objects. Instantiate copies both the active flag
    /// and the tag, so copies also start hidden and keep the tag that CarCollisionScript and Count
    /// look for.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject o = Make(name, parent);
        o.SetActive(false);
        o.tag = tag;
        return o;
    }

    /// <summary>What every scene has: the ads object, analytics and the UI's canvas.</summary>
    static void Common()
    {
        Make<TestAdsScripting>("Ads").gameObject.tag = "AdsGameObject";
        Make<GoogleAnalytics>("GoogleAnalytics");
        // A root object; Show lists only the objects below it.
        Canvas = Make("Canvas");
    }

    static void MainMenu()
    {
        Common();
        MainMenuControllerScript menu = Make<MainMenuControllerScript>("MainMenuController");
        menu.MainPanel = Make("MainPanel", Canvas);
        menu.QuitPanel = Hidden("QuitPanel", Canvas);
        menu.HS_Text = Make<Text>("HS_Text", menu.MainPanel);
        menu.ON_OFF_Btn = Make<Image>("ON_OFF_Btn", menu.MainPanel);
        menu.Vibrate_On = Make("Vibrate_On", menu.MainPanel);
        // Hidden at first, while Vibrate_On is shown.
        menu.Vibrate_Off = Hidden("Vibrate_Off", menu.MainPanel);
        menu.Music = Make<AudioSource>("Music").gameObject;
        LiveSplashScript road = Make<LiveSplashScript>("LiveSplash");
        (road.T1, road.T2, road.T3, road.T4) = (Hidden("T1"), Hidden("T2"), Hidden("T3"), Hidden("T4"));
        // Mover is active and has no parent, so Show prints its position; the T1-T4 templates stay
        // hidden.
        road.MoverRef = Make<MoverScript>("Mover").gameObject;
    }

    static void Shop()
    {
        Common();
        ShopCameraScript shop = Make<ShopCameraScript>("ShopCamera");
        shop.LeftBtn = Make<Button>("LeftBtn", Canvas);
        shop.RightBtn = Make<Button>("RightBtn", Canvas);
        shop.Cur_Total = Make<Text>("Cur_Total", Canvas);
        shop.LockText = Make<Text>("LockText", Canvas);
        shop.LockedImage = Make("LockedImage", Canvas);
        shop.BuyBtn = Make<Button>("BuyBtn", Canvas).gameObject;
        shop.NextBtn = Make<Button>("NextBtn", Canvas).gameObject;
        shop.Coins_Text = Make<Text>("Coins_Text", Canvas);
        shop.Info_Panel = Hidden("Info_Panel", Canvas);
        shop.Loading = Hidden("Loading", Canvas);
        // The bar's fill starts at 0. It sits under the hidden Loading panel, so Show leaves it
        // out until the panel is switched on.
        shop.LoadingTransform = Make<Image>("LoadingBar", shop.Loading);
        shop.LoadingTransform.fillAmount = 0;
        shop.Music = Make<AudioSource>("Music").gameObject;
    }

    static void EnvironmentCreation()
    {
        Common();
        GameControllerScript game = Make<GameControllerScript>("GameController");
        game.countMax = 3;
        game.InGamePanel = Make("InGamePanel", Canvas);
        game.PausePanel = Hidden("PausePanel", Canvas);
        game.guiTextCountdown = Make<Text>("CountdownText", Canvas);
        // Switched off, so Show skips the text until the game enables it.
        game.guiTextCountdown.enabled = false;
        // The track's sounds play on awake.
        game.PlayerSound = Make<AudioSource>("PlayerSound").gameObject;
        game.Music = Make<AudioSource>("Music").gameObject;
        // The AudioSource here has no play-on-awake, so Play is called by hand to mark both
        // sources as playing.
        game.PlayerSound.GetComponent<AudioSource>().Play();
        game.Music.GetComponent<AudioSource>().Play();

        GameObject car = Make("Player");
        car.tag = "Player";
        Move move = car.AddComponent<Move>();
        // Move.Cars has five slots. Move.Start switches on body CARNO-1; with no saved CARNO,
        // GetInt gives 0, so no body is on and Show prints an empty body name.
        for (int i = 0; i < 5; i++) move.Cars[i] = Make("Car" + (i + 1), car);
        // Boxes are measured from the centre: this 2x2x4 car touches a 1x1x1 coin when their z
        // values differ by less than 2.5.
        car.AddComponent<Collider>().size = new Vector3(2, 2, 4);
        // As a child at (0, 3, -10), the camera follows the car. It stays off until the crash
        // handling in CarCollisionScript enables it.
        CollisionCameraScript cam = Make("CollisionCamera", car, 0, 3, -10).AddComponent<CollisionCameraScript>();
        cam.enabled = false;
        cam.Target = car.transform;
        cam.InGamePanel = game.InGamePanel;
        cam.GameOverPanel = Hidden("GameOverPanel", Canvas);
        cam.GOSText = Make<Text>("GOSText", cam.GameOverPanel);
        cam.GOCText = Make<Text>("GOCText", cam.GameOverPanel);
        cam.GODText = Make<Text>("GODText", cam.GameOverPanel);
        car.AddComponent<CarCollisionScript>().CollisionCamera = cam;

        Cloning road = Make<Cloning>("Cloning");
        road.MoverRef = car;
        (road.T1, road.T2, road.T3, road.T4) = (Segment("T1"), Segment("T2"), Segment("T3"), Segment("T4"));
        // The tags Coin and Magnet used here match the checks in
        // CarCollisionScript.OnTriggerEnter.
        road.Coin = Hidden("Coin", null, "Coin");
        road.Coin.AddComponent<CoinsScript>();
        road.Coin.AddComponent<Collider>();
        for (int i = 0; i < 2; i++)
        {
            road.PowerUps[i] = Hidden("Magnet", null, "Magnet");
            road.PowerUps[i].AddComponent<Collider>();
        }
        // TrafficCar0-7 get the AI and its triggers; TrafficCar8 and TrafficCar9 only move.
        for (int i = 0; i < 10; i++) road.vehicles[i] = Vehicle("TrafficCar" + i, i < 8);
    }

    static GameObject Segment(string name)
    {
        GameObject segment = Hidden(name);
        Make("CoinSpwanPoint", segment);
        for (int i = 0; i < 4; i++) Make("SpwanPoint" + (i + 1), segment, Lanes[i]);
        return segment;
    }

    /// <summary>An AI car with its three triggers, or a plain mover.</summary>
    static GameObject Vehicle(string name, bool ai)
    {
        // This tag is what CarCollisionScript treats as a crash and what Show counts.
        GameObject car = Hidden(name, null, "TrafficCar");
        car.AddComponent<Collider>().size = new Vector3(2, 2, 4);
        if (!ai)
        {
            car.AddComponent<TrafficMovementScript>();
            return car;
        }
        car.AddComponent<TrafficControlScript>();
        // Local z is the centre of the box. The front box, length 6 at z 5, covers 2 to 8 ahead.
        // The side boxes, length 8 and one lane to either side, cover -4 to 4. These triggers are
        // children of the car and share its root, so Engine never pairs them with the car's own
        // box.
        Trigger("FrontTrigger", car, 0, 5, 6);
        Trigger("LeftTrigger", car, -3.75f, 0, 8);
        Trigger("RightTrigger", car, 3.75f, 0, 8);
        return car;
    }

    static void Trigger(string name, GameObject car, float x, float z, float length)
    {
        GameObject trigger = Make(name, car, x, 0, z);
        trigger.AddComponent<Collider>().size = new Vector3(1.5f, 2, length);
        // Engine calls only the behaviours on the object that was touched, so the trigger's own
        // TrafficAI receives the OnTriggerEnter calls.
        trigger.AddComponent<TrafficAI>();
    }
}
