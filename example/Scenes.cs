/*
 * Builds in code the objects of the two scenes, Game and GameOver. Register puts one builder
 * method per scene name into SceneManager.scenes, and the scene manager calls that method when the
 * scene loads, after it has destroyed the previous scene's objects. Each builder makes its objects
 * through Add and then links their components through public fields, with Zone adding the trigger
 * boxes. Register has to run before the first scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Lays out in code the objects that the game's two scenes hold, as the engine would load them.
/// Art is blank placeholders: named materials, sprites and clips.
/// </summary>
public static class Scenes
{
    // Where JsonGetData fetches the config; null keeps its own address.
    public static string configUrl;

    /// <summary>
    /// Without these entries, loading either scene throws a KeyNotFoundException inside
    /// LoadPending. Engine.Safely prints it, and the world is left empty.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["Game"] = Game;
        SceneManager.scenes["GameOver"] = GameOver;
    }

    // Points the pointer at a place in the world, pressed or not, for the next frame.
    public static void Point(float x, float y, bool pressed)
    {
        // This needs a camera tagged MainCamera, or Camera.main is null and the call throws. With
        // the camera at (0, 0), the world point (1.5, 0.5) becomes pixel (552, 704) on the 720 x
        // 1280 screen.
        Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y));
        // Only the flag is set here. Input.NextFrame copies it at the start of the next Step,
        // which is the first frame that sees a press or release.
        Input.buttonHeld = pressed;
    }

    /// <summary>
    /// The initializer sets the tag before AddComponent runs. A MonoBehaviour's Awake, which
    /// AddComponent calls at once, therefore already sees the tag.
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    static void Game()
    {
        Camera camera = Add<Camera>("Main Camera", "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);

        JsonGetData config = Add<JsonGetData>("Config");
        config.gameObject.AddComponent<AdBanner>();
        // configUrl is read while Game is built, so it must be set before the Step that loads the
        // scene.
        config.path = configUrl ?? config.path;

        CreateLine2 lines = Add<CreateLine2>("Line Manager", "lineManage");
        lines.mat1 = new Material { name = "cloud" };
        lines.mat2 = new Material { name = "stroke" };

        player player = Add<player>("Player", "Player");
        player.gameObject.AddComponent<Player_boom>();
        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<AudioSource>();
        player.gameObject.AddComponent<BoxCollider2D>();
        player.lineGO = lines.gameObject;
        player.highScoreText = Add<Text>("Score");
        player.camera = camera.transform;
        player.smokeObj = new GameObject("Smoke");
        player.JumpAudio = new AudioClip { name = "jump" };
        player.SpeedUpAudio = new AudioClip { name = "speed up" };
        player.GGAudio = new AudioClip { name = "game over" };
        player.ReboundAudio = new AudioClip { name = "rebound" };
        player.BHAudio = new AudioClip { name = "black hole" };
        // The player and the line manager refer to each other, so this link waits until both
        // exist.
        lines.Player = player.gameObject;

        Add<TrailRenderer>("Trail").gameObject.AddComponent<CreateLine>();
        Add<Renderer>("Sky").gameObject.AddComponent<Mat_alpha>();
        Add<Cloud_ani>("Cloud");
        Add<ScreenOrientation>("Screen");

        // Items sit below the start, as wide as the screen, so that the falling player meets them.
        string[] items = { "SpeedUp", "Bird", "Rebound", "BlackHole" };
        // initPositionY comes out as -3.5, -6.5, -9.5 and -12.5 for the four items. They are three
        // units apart and all above the finish at -18.
        for (int i = 0; i < items.Length; i++)
        {
            BoxCollider2D item = Zone(items[i], new Vector2(5, 0.5f));
            Star_SpeedUP star = item.gameObject.AddComponent<Star_SpeedUP>();
            star.camera = camera.transform;
            star.initPositionY = -3.5f - 3 * i;
        }
        Zone("MaxHeight", new Vector2(6, 4)).transform.position = new Vector3(0, 12);

        BoxCollider2D finish = Zone("Finish", new Vector2(10, 2));
        finish.transform.position = new Vector3(0, -18);
        finish.gameObject.AddComponent<LoadGameover>().sceneName = "GameOver";
        finish.gameObject.AddComponent<ScoreRecord>().playerObj = player.gameObject;
        finish.gameObject.AddComponent<DataBase>();

        Add<GameManager>("GameManager").camera = camera.transform;
    }

    /// <summary>
    /// Name and tag are the same string. Because isTrigger is set, Physics2D sends OnTriggerEnter2D
    /// and OnTriggerStay2D to both objects instead of OnCollisionEnter2D.
    /// </summary>
    static BoxCollider2D Zone(string tag, Vector2 size)
    {
        BoxCollider2D zone = Add<BoxCollider2D>(tag, tag);
        zone.isTrigger = true;
        zone.size = size;
        return zone;
    }

    static void GameOver()
    {
        SceneOverText texts = Add<SceneOverText>("Texts");
        texts.scoreText = Add<Text>("Score");
        texts.highScoreText = Add<Text>("High Score");

        ScoreRecord record = Add<ScoreRecord>("Background");
        record.bg = record.gameObject.AddComponent<Image>();
        record.bg1 = new Sprite { name = "sky" };
        record.bg2 = new Sprite { name = "space" };
        record.bg3 = new Sprite { name = "deep space" };
        record.cloud1 = Add<Image>("Cloud 1");
        record.cloud2 = Add<Image>("Cloud 2");
        record.cloud2a = new Sprite { name = "star cloud a" };
        record.cloud2b = new Sprite { name = "star cloud b" };
        record.HardGame = Add<Image>("Hard Game");
        record.HardGame.enabled = false;

        Add<URL_Button>("Buttons");

        InvokeRating rating = Add<Image>("Rating").gameObject.AddComponent<InvokeRating>();
        // There are five slots, indexes 0 to 4, named rating 1 to rating 5.
        rating.ratingSprite = new Sprite[5];
        for (int i = 0; i < 5; i++)
        {
            rating.ratingSprite[i] = new Sprite { name = "rating " + (i + 1) };
        }
    }
}
