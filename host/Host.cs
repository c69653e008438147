// The start: plays Unity's part. It registers the build list, builds each scene from the game's
// scripts with their public fields set as the Inspector would, runs the frames and takes typed
// commands from standard input, one a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Templates built once in Register and taken out of Engine.objects, so they never get frames
    /// of their own; BuildHome hands them to HomeScript, which is why Register must run before
    /// scene 0 is built.
    /// </summary>
    static GameObject musicPrefab, admobPrefab;

    /// <summary>
    /// Reads one command per line until input ends or a script quits; running out of input still
    /// goes through Application.Quit so saved values are written.
    /// </summary>
    public static void Main()
    {
        Register();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }

    /// <summary>Registers the build list and the prefabs, and loads scene 0.</summary>
    public static void Register()
    {
        musicPrefab = Engine.Prefab(new GameObject("Music"));
        AudioSource music = musicPrefab.AddComponent<AudioSource>();
        // 60 seconds at 44100 samples per second gives a 2,646,000-sample clip.
        music.clip = Clip("music", 60);
        music.loop = true;
        musicPrefab.AddComponent<musicManager>();
        admobPrefab = Engine.Prefab(new GameObject("Admob"));
        admobPrefab.AddComponent<Ads_Script>();
        admobPrefab.AddComponent<GoogleMobileAdsDemoScript>();
        // Build indexes follow this order: Home is 0, two is 1 and two_AI is 2, and both match
        // scenes are built by the same method.
        Engine.AddScene("Home", BuildHome);
        Engine.AddScene("two", BuildMatch);
        Engine.AddScene("two_AI", BuildMatch);
        // LoadScene only marks the scene as pending; the Step that follows builds it at the end of
        // that frame, so its scripts are awake but their Start waits for the next frame.
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    /// <summary>Carries out one command, then runs one frame.</summary>
    public static void Run(string line)
    {
        // An empty or blank line yields no words, so FirstOrDefault gives null and the help text
        // is printed.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap":
                int number;
                // The optional fourth word is passed as an int when it parses and as a string
                // otherwise: "tap Panel Select 2" sends 2, "tap Panel Select two" sends "two", and
                // with no fourth word SendMessage gets null and calls the method without
                // arguments. An unknown object is reported by Find and skipped.
                Find(words[1])?.SendMessage(words[2], words.Length < 4 ? null : int.TryParse(words[3], out number) ? number : (object)words[3]);
                break;
            case "key":
                // Enum.Parse takes the name or its number, so "key Escape" and "key 27" are the
                // same; the key stays down only through the frame run at the end of this command.
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "enter":
                Contact(words, "OnTriggerEnter2D");
                break;
            case "exit":
                Contact(words, "OnTriggerExit2D");
                break;
            case "hit":
                Contact(words, "OnCollisionEnter2D");
                break;
            case "leave":
                Contact(words, "OnCollisionExit2D");
                break;
            case "wait":
                // Seconds become whole frames of Engine.step: "wait 1" runs 50 frames, and the
                // step below makes 51; "wait 0.01" rounds 0.5 to even 0 and runs only that final
                // frame. Invariant culture keeps the decimal point a dot on any locale.
                for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step); i > 0; i--)
                {
                    Engine.Step();
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: tap OBJECT METHOD [ARG], key KEY, enter|exit|hit|leave OBJECT OTHER, wait SECONDS, show");
                break;
        }
        // Every command, including show and unknown ones, advances exactly one frame more.
        Engine.Step();
    }

    /// <summary>
    /// Only active objects can be found; a miss is printed and null returned so callers can skip
    /// the command.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("no active object " + name);
        }
        return found;
    }

    /// <summary>Each of the two gets the message about the other.</summary>
    static void Contact(string[] words, string message)
    {
        // Both names are looked up before the check so that each missing one is reported.
        GameObject one = Find(words[1]), other = Find(words[2]);
        if (one != null && other != null)
        {
            // The first named object gets its message first, then the second.
            Engine.Send(one, message, About(other, message));
            Engine.Send(other, message, About(one, message));
        }
    }

    /// <summary>
    /// Trigger messages carry the other object's Collider2D, which is null if it has none;
    /// collision messages carry a new Collision2D built from the other object.
    /// </summary>
    static object About(GameObject other, string message)
    {
        return message.StartsWith("OnTrigger") ? (object)other.GetComponent<Collider2D>() : new Collision2D(other);
    }

    /// <summary>
    /// Lists active objects in the order they were created, adding details only for the components
    /// each one has; a muted source shows as muted even while playing.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy))
        {
            string line = g.name + " at " + g.transform.position + " scale " + g.transform.localScale;
            Text text = g.GetComponent<Text>();
            Rigidbody2D body = g.GetComponent<Rigidbody2D>();
            Camera camera = g.GetComponent<Camera>();
            AudioSource audio = g.GetComponent<AudioSource>();
            line += text == null ? "" : " text \"" + text.text + "\"";
            line += body == null ? "" : " velocity " + body.velocity;
            line += camera == null ? "" : " size " + camera.orthographicSize.ToString("F2");
            line += audio == null || audio.clip == null ? "" : " audio " + audio.clip.name + (audio.mute ? " muted" : audio.isPlaying ? " playing" : "");
            Console.WriteLine(line);
        }
    }

    static void BuildHome()
    {
        HomeScript home = Make("Home").AddComponent<HomeScript>();
        // Title, Play, Setting and SettingPanel start at zero scale, the first three stacked at y
        // 3, 0 and -3, while Leaderboard keeps scale one.
        home.title = Make("Title", null, 0, 3, Vector3.zero);
        home.play = Make("Play", null, 0, 0, Vector3.zero);
        home.setting = Make("Setting", null, 0, -3, Vector3.zero);
        home.leaderboard = Make("Leaderboard");
        home.adObj = admobPrefab;
        home.music = musicPrefab;
        GameObject panel = home.settingPanel = Make("SettingPanel", null, 0, 0, Vector3.zero);
        settingPanel settings = panel.AddComponent<settingPanel>();
        settings.sound = Make("SoundIcon", panel).AddComponent<Image>();
        // Each icon pair holds the on sprite at index 0 and the off sprite at index 1.
        settings.Sound = Icons("Sound");
        settings.music = Make("MusicIcon", panel).AddComponent<Image>();
        settings.Music = Icons("Music");
        settings.AdsPanel = Make("AdsPanel", panel, 0, 0, Vector3.zero);
        settings.removeadsrelated = new[] { Make("RemoveAds", panel) };
        BuildSoundManager();
    }

    /// <summary>"two" and "two_AI": the scripts tell them apart by the scene's name.</summary>
    static void BuildMatch()
    {
        GameObject canvas = Make("GameCanvas");
        GameCancas game = canvas.AddComponent<GameCancas>();
        game.LScore = Label("LScore", canvas, "0");
        game.RScore = Label("RScore", canvas, "0");
        game.winningStatus = Make("WinningStatus", canvas);
        // GameStatus hangs under WinningStatus, so it is hidden whenever WinningStatus is
        // inactive.
        game.GameStatus = Label("GameStatus", game.winningStatus, "");
        game.PauseCanvas = Make("PauseCanvas", canvas);
        game.PauseCanvas.AddComponent<PauseScript>();
        game.endPanel = Make("EndPanel", canvas);
        game.resumePanel = Make("ResumePanel", canvas);
        game.Players = Make("Players");

        // Layout in world units: ball at (0, 3), players at x -6, -3, 3 and 6 on y 0, ground at y
        // -4 and nets at x -9 and 9.
        GameObject ball = Make("Ball", null, 0, 3);
        ballKicking kicking = game.ballscript = ball.AddComponent<ballKicking>();
        kicking.ballBody = ball.AddComponent<Rigidbody2D>();
        kicking.speed = 500;
        ball.AddComponent<Collider2D>();
        ball.AddComponent<AudioSource>().clip = Clip("whistle", 1);
        kicking.left1 = Player("Left1", -6, game.Players, ball);
        kicking.left2 = Player("Left2", -3, game.Players, ball);
        kicking.right1 = Player("Right1", 6, game.Players, ball);
        kicking.right2 = Player("Right2", 3, game.Players, ball);

        // gameObject is used to add the Collider2D to the same Ground object that got
        // GroundCollision.
        Make("Ground", null, 0, -4).AddComponent<GroundCollision>().gameObject.AddComponent<Collider2D>();
        CameraScript view = Make("Camera").AddComponent<CameraScript>();
        view.gameObject.AddComponent<Camera>();
        view.left = Net("NetLeft", -9, kicking);
        view.right = Net("NetRight", 9, kicking);
        view.offset = 2;
        BuildSoundManager();
    }

    static GameObject Player(string name, float x, GameObject players, GameObject ball)
    {
        // Parenting to Players does not shift the player, since transforms here hold world
        // positions.
        GameObject player = Make(name, players, x, 0);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<AudioSource>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.ball = ball;
        movement.ForceUp = 6;
        movement.hing1 = Leg(name + "Leg1", player);
        movement.hing2 = Leg(name + "Leg2", player);
        return player;
    }

    static HingeJoint2D Leg(string name, GameObject player)
    {
        // Each leg sits under its player at the player's x and y -1; its tag legs sets it apart
        // from the Player-tagged body.
        GameObject leg = Make(name, player, player.transform.position.x, -1);
        leg.tag = "legs";
        leg.AddComponent<Rigidbody2D>();
        leg.AddComponent<Collider2D>();
        return leg.AddComponent<HingeJoint2D>();
    }

    static GameObject Net(string name, float x, ballKicking ball)
    {
        GameObject net = Make(name, null, x, 0);
        // The tag is the net's own name, NetLeft or NetRight.
        net.tag = name;
        net.AddComponent<Collider2D>();
        NetsScript script = net.AddComponent<NetsScript>();
        script.ballscript = ball;
        script.textOfGoal = Label("GoalText", net, "GOAL!");
        script.GoalText = script.textOfGoal.gameObject;
        // Wake is held off during a scene build, so turning the goal text off here means the
        // load's final WakeAll skips it until it is shown.
        script.GoalText.SetActive(false);
        return net;
    }

    static void BuildSoundManager()
    {
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.OnShotAudioSource = sound.gameObject.AddComponent<AudioSource>();
        // Set while the build is still running: Awake and playOnAwake are only checked in the
        // WakeAll after loading, so this source does not play at start.
        sound.OnShotAudioSource.playOnAwake = false;
        // Index 0 is click, 1 ball hit, 2 leg hit; each 0.2 s clip is 8820 samples.
        sound.OnShotAudioFiles = new[] { Clip("click", 0.2f), Clip("ball hit", 0.2f), Clip("leg hit", 0.2f) };
        sound.BackAudioFiles = new AudioClip[0];
    }

    /// <summary>
    /// Scale is nullable because a Vector3 can't be a constant default, and null means Vector3.one.
    /// The position is a world position whether or not a parent is given.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, Vector3? scale = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.position = new Vector3(x, y, 0);
        made.transform.localScale = scale ?? Vector3.one;
        return made;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Sprite[] Icons(string name)
    {
        return new[] { new Sprite { name = name + " on" }, new Sprite { name = name + " off" } };
    }

    static AudioClip Clip(string name, float seconds)
    {
        // Mono, 44100 Hz, not streamed; the sample count is truncated, so 1 s gives 44100 samples.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }
}
