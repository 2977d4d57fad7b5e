// Does the engine's part for the game: builds the objects that the game scene would hold (scenes
// are not written; sprites and clips are blank placeholders with names) and plays its frames from
// typed input, one command a line, on a screen of 480 x 800 pixels:
//   tap X Y                    the mouse pressed for one frame at screen pixel X,Y
//   hold X Y N                 pressed there for N frames
//   wait N                     N frames
//   press OBJECT METHOD [ARG]  a UI button: SendMessage to the named object; ARG is a
//                              GameObject's name where one has it, else a string
// After each command it prints the score, the best, the death panel, the monster and the camera.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static readonly string[] coinPacks = { "100cadecoins", "300cadecoins", "1000cadecoins", "3000cadecoins", "10000cadecoins" };
    static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Start("google");
        string line;
        while (!Application.quitCalled && (line = System.Console.ReadLine()) != null)
        {
            Run(line);
            System.Console.WriteLine(Status());
        }
    }

    // The objects kept across loads, settings first so that the others read them; then the game scene.
    public static void Start(string store)
    {
        setAppstore settings = Make("Settings").AddComponent<setAppstore>();
        settings.appstore = store;
        settings.moreGamesPage_googlePlay = "https://example.com/more-games/google";
        settings.moreGamesPage_amazon = "https://example.com/more-games/amazon";
        settings.moreGamesPage_ios = "https://example.com/more-games/ios";
        settings.rateGameLink_googlePlay = "https://example.com/rate/google";
        settings.rateGameLink_amazon = "https://example.com/rate/amazon";
        settings.rateGameLink_ios = "https://example.com/rate/ios";
        settings.amazon_amazonAdsID = "example-amazon-ads-id";
        Make("AppLovin").AddComponent<setApplovin>().applovin_key = "example-applovin-key";
        IAPPersistentObject billing = Make("IAPPersistentObject").AddComponent<IAPPersistentObject>();
        billing.googleBase64Key = "example-google-key";
        billing.googleIABProductIDs = billing.iTunesProductIDs = billing.amazonProductIDs = coinPacks;
        Make("ChartboostPersistentObject").AddComponent<ChartboostPersistentObject>();
        Make("AmazonAdsPersistentObject").AddComponent<AmazonAdsPersistentObject>();
        Engine.AddScene("Game", BuildGame);
        Engine.Step();
        Application.LoadLevel("Game");
    }

    static void BuildGame()
    {
        GameObject eye = Make("Main Camera");
        eye.transform.position = new Vector3(0, 0, -10);
        eye.AddComponent<Camera>();
        MoveContainer climb = eye.AddComponent<MoveContainer>();
        climb.direction = new Vector3(0, 1, 0);

        GameObject player = Make("Player", null, 0, -3);
        player.AddComponent<Collider2D>().size = new Vector3(0.5f, 0.5f, 0);
        MovePlayerFinger finger = player.AddComponent<MovePlayerFinger>();

        GameObject manager = Make("GameManager");
        FingerManager game = finger.manager = manager.AddComponent<FingerManager>();
        FingerObstacles obstacles = manager.AddComponent<FingerObstacles>();
        manager.AddComponent<AdsCaller>();
        manager.AddComponent<AudioSource>();
        game.bite = Asset<AudioClip>("bite");
        game.smash = Asset<AudioClip>("smash");
        game.win = Asset<AudioClip>("win");
        game.lose = Asset<AudioClip>("lose");
        game.textColor = new Color(0.2f, 0.2f, 0.2f);
        game.monster = Make("Monster");
        game.monsterHeadU = Make("MonsterHeadUp", game.monster.transform, 0, 1).AddComponent<SpriteRenderer>();
        game.monsterHeadD = Make("MonsterHeadDown", game.monster.transform, 0, -1).AddComponent<SpriteRenderer>();
        game.monster.SetActive(false);
        game.deathPanel = Make("DeathPanel");
        game.deathPanel.SetActive(false);
        game.tuto = Make("Tutorial");
        game.scoreText = Make("Score").AddComponent<Text>();
        game.bestText = Make("Best").AddComponent<Text>();

        obstacles.player = player.transform;
        obstacles.camMovement = climb;
        obstacles.timeBetween = 3;
        obstacles.colorsList = new List<Color> { new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 1, 1), new Color(0, 0, 1), new Color(1, 0, 1) };
        obstacles.facesList = new List<Sprite> { Asset<Sprite>("faceHappy"), Asset<Sprite>("faceAngry"), Asset<Sprite>("faceSleepy") };
        obstacles.bgWhite = Asset<Sprite>("bgWhite");
        obstacles.bgBlack = Asset<Sprite>("bgBlack");

        // Each pattern has an obstacle across the middle of the screen; the sides stay free.
        Circulate spinner = Obstacle("Spinner", 0, 0).AddComponent<Circulate>();
        spinner.speed = 90;
        spinner.targetRotation = 180;
        spinner.willFilp = true;
        ComeAndGo slider = Obstacle("Slider", 0, -1).AddComponent<ComeAndGo>();
        slider.speed = 1;
        slider.direction = new Vector3(0, 1, 0);
        slider.targetDistance = 2;
        ComeAndGo square = Obstacle("Square", -0.5f, 0.5f).AddComponent<ComeAndGo>();
        square.speed = 1;
        square.direction = new Vector3(1, 0, 0);
        square.targetDistance = 1;
        square.isSquare = true;
        ContainerScript container = Make("Container").AddComponent<ContainerScript>();
        container.patternsList = new List<GameObject> { spinner.transform.root.gameObject, slider.transform.root.gameObject, square.transform.root.gameObject };
        obstacles.container = Engine.Prefab(container.gameObject);

        MyUnityAds ads = Make("UnityAds").AddComponent<MyUnityAds>();
        ads.unityAdsID = "example-game-id";
        ads.actionObjectReceiver = "GameManager";
        ads.actionSuccessMethod = "unityAdsFinished";
        ads.actionFailMethod = "unityAdsFailed";
        ads.actionSkipMethod = "unityAdsSkippd";

        // Two objects, so that a LoadScene sent to one loads once.
        Make("Buttons").AddComponent<GenericButtons>();
        GameObject shop = Make("ShopButtons");
        shop.AddComponent<ButtonsFunctions>();
        Make(coinPacks[0], shop.transform, 0, 0);
    }

    // A pattern prefab with its background, and its obstacle (returned) with a face that stays upright.
    static GameObject Obstacle(string pattern, float x, float y)
    {
        GameObject root = Make(pattern);
        root.AddComponent<SpriteRenderer>();
        root.AddComponent<setFingerBG>();
        GameObject obstacle = Make(pattern + "Obstacle", root.transform, x, y);
        obstacle.AddComponent<SpriteRenderer>();
        obstacle.AddComponent<SetColor>();
        obstacle.AddComponent<Collider2D>().size = new Vector3(2, 1, 0);
        GameObject face = Make(pattern + "Face", obstacle.transform, 0, 0);
        face.AddComponent<SpriteRenderer>();
        face.AddComponent<setFace>();
        face.AddComponent<setRotationToZero>();
        Engine.Prefab(root);
        return obstacle;
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = named[name] = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = (parent == null ? Vector3.zero : parent.position) + new Vector3(x, y, 0);
        return go;
    }

    static T Asset<T>(string name) where T : Object, new() { return new T { name = name }; }

    public static void Run(string line)
    {
        string[] word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        if (word[0] == "tap") Hold(word[1], word[2], 1);
        else if (word[0] == "hold") Hold(word[1], word[2], int.Parse(word[3]));
        else if (word[0] == "wait") Frames(int.Parse(word[1]));
        else if (word[0] == "press" && named.ContainsKey(word[1]))
        {
            object arg = word.Length < 4 ? null : named.TryGetValue(word[3], out GameObject go) ? go : word[3];
            named[word[1]].SendMessage(word[2], arg);
        }
        else System.Console.WriteLine("unknown command or object: " + line);
    }

    static void Hold(string x, string y, int frames)
    {
        Input.mousePosition = new Vector3(int.Parse(x), int.Parse(y), 0);
        Input.mouseHeld = true;
        Frames(frames);
        Input.mouseHeld = false;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.quitCalled; i++) Engine.Step();
    }

    public static string Status()
    {
        FingerManager game = named["GameManager"].GetComponent<FingerManager>();
        return "score " + game.scoreText.text + " | " + game.bestText.text
            + " | death panel " + (game.deathPanel.activeSelf ? "shown" : "hidden")
            + " | monster " + (game.monster.activeSelf ? "shown" : "hidden")
            + " | camera y " + Camera.main.transform.position.y.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }
}
