// The host's part, which Unity plays in the real game: builds each scene the game loads by name,
// starts in Menu and runs one frame for each typed line.
using System;
using System.Linq;
using System.Reflection;
using Clipper2Lib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds every scene in code and keeps static handles to the lobby, both players and their guns
/// for Status. Status tests them with the engine's ==, so once a scene change destroys them they
/// read as null and drop out of the line.
/// </summary>
public static class Program
{
    public static Lobby lobby;
    public static Player1 player1;
    public static Player2 player2;
    public static Weapon2 gun1;
    public static Weapon2 gun2;

    public static void Main()
    {
        Register();
        // Subscribed before the first load, so the Menu build is printed too; the event fires at
        // the end of the frame that builds a scene.
        SceneManager.sceneLoaded += scene => Console.WriteLine("scene: " + scene.name);
        // LoadScene only queues the name: the RunFrame below builds Menu at its end, so the menu's
        // Start first runs on the next frame.
        SceneManager.LoadScene("Menu");
        Engine.RunFrame();
        Console.WriteLine(Status());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Step(line);
            }
            catch (Exception e)
            {
                // Errors thrown inside invoked methods arrive wrapped by reflection, so the inner
                // message is shown; a line that fails before its frames leaves them unrun.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
            Console.WriteLine(Status());
        }
    }

    public static void Register()
    {
        SceneManager.scenes["Menu"] = SceneManager.scenes["Credit"] = SceneManager.scenes["ControlInstruction"] = () => new GameObject("Menu").AddComponent<MainMenu>();
        SceneManager.scenes["GameLobby"] = BuildLobby;
        SceneManager.scenes["GamePlay"] = BuildGamePlay;
    }

    /// <summary>
    /// One typed line: buttons, axes and the mouse for one frame, a click, a toggle or a wait.
    /// </summary>
    public static void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        // 'click Name.Method 3' calls the public method Method with 3 on the first active
        // behaviour of object Name that has it; no match, an overloaded name or a word without a
        // dot throws, and Main reports it.
        if (words.Length > 1 && words[0] == "click")
        {
            string[] target = words[1].Split('.');
            MonoBehaviour c = Object.FindObjectsOfType<MonoBehaviour>().First(b => b.gameObject.name == target[0] && b.GetType().GetMethod(target[1]) != null);
            c.GetType().GetMethod(target[1]).Invoke(c, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
        }
        else if (words.Length > 1 && words[0] == "toggle")
        {
            Toggle t = Object.FindObjectsOfType<Toggle>().First(t => t.gameObject.name == words[1]);
            t.isOn = !t.isOn;
        }
        else if (words.Length > 1 && words[0] == "wait")
        {
            // Replaces the line's one frame with this count, so 'wait 0' only prints the status
            // again.
            frames = int.Parse(words[1]);
        }
        else
        {
            // A word without '=' is a button, 'mouse=x,y' moves the mouse and 'name=value' sets an
            // axis; all words of a line act in the same frame.
            foreach (string[] word in words.Select(w => w.Split('=')))
            {
                if (word.Length == 1)
                {
                    // Buttons last one frame, since RunFrame clears the set after Update.
                    Input.buttonsDown.Add(word[0]);
                }
                else if (word[0] == "mouse")
                {
                    float[] xy = word[1].Split(',').Select(float.Parse).ToArray();
                    Input.mousePosition = new Vector3(xy[0], xy[1], 0f);
                }
                else
                {
                    // An axis keeps its value across lines until a later word sets it again, for
                    // example to 0.
                    Input.axes[word[0]] = float.Parse(word[1]);
                }
            }
        }
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.RunFrame();
        }
    }

    public static string Status()
    {
        string status = "frame " + Time.frameCount + " " + SceneManager.GetActiveScene().name;
        if (lobby != null)
        {
            // Each of these five is listed by name only while active itself, so the line shows
            // which lobby parts are visible.
            GameObject[] shown = { lobby.p1num, lobby.p2num, lobby.player2, lobby.addPlayer, lobby.removePlayer };
            status += " | players " + lobby.playerNumber + " | shown: " + string.Join(" ", shown.Where(g => g.activeSelf).Select(g => g.name));
        }
        if (player1 != null)
        {
            status += Show(player1, player1.P1HP, player1.hpbar, gun1);
        }
        if (player2 != null && player2.gameObject.activeInHierarchy)
        {
            status += Show(player2, player2.P2HP, player2.hpbar, gun2);
        }
        if (SceneManager.GetActiveScene().name == "GamePlay")
        {
            Slicer2D.Slicer2D[] ground = Object.FindObjectsOfType<Slicer2D.Slicer2D>();
            status += " | ground: " + ground.Length + " pieces, area " + Area(ground).ToString("0.00");
        }
        return status + (PauseMenu.isPaused ? " | paused" : "");
    }

    public static double Area(Slicer2D.Slicer2D[] ground)
    {
        // Clipper's Area is signed by winding, so Abs lets pieces of either winding add alike. A
        // fresh round gives Ground 40 × 4 = 160 plus Ledge 6 × 0.2 = 1.2, shown as area 161.20.
        return ground.Sum(s => Math.Abs(Clipper.Area(s.shape.GetLocal().ToPath())));
    }

    static string Show(Component player, int hp, HealthBar bar, Weapon2 gun)
    {
        Vector3 p = player.transform.position;
        return " | " + player.gameObject.name + " HP " + hp + " bar " + bar.slider.value + " at (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ") weapon " + gun.weaponNum + " ammo " + gun.ammoText.text.text;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        // SetParent keeps the world position, so the local position is set after it to place the
        // object relative to its parent.
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static void BuildLobby()
    {
        lobby = new GameObject("Lobby").AddComponent<Lobby>();
        // Each public Toggle or GameObject field Lobby itself declares gets a new root object
        // named after the field, so Status and 'toggle' find it by that name; other fields stay
        // unset.
        foreach (FieldInfo f in typeof(Lobby).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(Toggle))
            {
                f.SetValue(lobby, Make(f.Name).AddComponent<Toggle>());
            }
            else if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(lobby, Make(f.Name));
            }
        }
    }

    static void BuildGamePlay()
    {
        Make("Main Camera").AddComponent<Camera>();
        Ground("Ground", -20f, 20f, -4f, 0f);
        Ground("Ledge", 4f, 10f, 3f, 3.2f);

        // The bodies start at x -5 and 5, half a unit up, so each GroundCheck ends at y 0, on
        // Ground's top edge.
        GameObject one = Body<CharacterController2D>("Player1", -5f);
        one.AddComponent<PlayerMovement>().controller = one.GetComponent<CharacterController2D>();
        player1 = one.AddComponent<Player1>();
        player1.hpbar = Bar("Player1Health");
        gun1 = Gun("Player1Gun", one, "P1F");
        gun1.gameObject.AddComponent<MouseMove2D>();

        GameObject two = Body<CharacterController2D2>("P2", 5f);
        PlayerMovement2 move2 = two.AddComponent<PlayerMovement2>();
        move2.controller = two.GetComponent<CharacterController2D2>();
        move2.animator = two.AddComponent<Animator>();
        player2 = two.AddComponent<Player2>();
        player2.hpbar = Bar("P2Health");
        gun2 = Gun("P2Gun", two, "P2F");
        // Turned 180 degrees about y so the gun's right axis points to -x, toward player one.
        gun2.transform.rotation = Quaternion.Euler(0f, 180f, 0f);

        PauseMenu pause = Make("Pause").AddComponent<PauseMenu>();
        pause.pause = Make("PauseOverlay");
        pause.pause.SetActive(false);
        GameObject sound = Make("Sound");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<soundManager>();
        isSpawn spawner = Make("Spawner").AddComponent<isSpawn>();
        spawner.player1 = one;
        spawner.player2 = two;
    }

    static void Ground(string name, float left, float right, float bottom, float top)
    {
        GameObject go = Make(name);
        // Corners run counter-clockwise from bottom left, in the local space of an object at the
        // origin.
        go.AddComponent<PolygonCollider2D>().points = new[] { new Vector2(left, bottom), new Vector2(right, bottom), new Vector2(right, top), new Vector2(left, top) };
        go.AddComponent<Slicer2D.Slicer2D>();
    }

    static GameObject Body<T>(string name, float x) where T : CharacterController2D, new()
    {
        GameObject go = Make(name, null, x, 0.5f);
        go.AddComponent<BoxCollider2D>();
        T controller = go.AddComponent<T>();
        controller.rb = go.AddComponent<Rigidbody2D>();
        // Half a unit below the body's centre, the point CharacterController2D tests before a
        // jump.
        controller.groundCheck = Make("GroundCheck", go, 0f, -0.5f).transform;
        return go;
    }

    static HealthBar Bar(string name)
    {
        HealthBar bar = Make(name).AddComponent<HealthBar>();
        bar.slider = bar.gameObject.AddComponent<Slider>();
        return bar;
    }

    /// <summary>
    /// A gun held at the player's shoulder, with five fire points fanned out for the shotgun and
    /// its shot prefabs kept under an inactive object.
    /// </summary>
    static Weapon2 Gun(string name, GameObject player, string fire)
    {
        Weapon2 gun = Make(name, player, 0f, 0.3f).AddComponent<Weapon2>();
        gun.playerFire = fire;
        // Each fire point is turned by its angle in degrees and raised by angle / 50, so
        // FirePoint4 at 10 degrees sits 1 ahead and 0.2 up.
        int[] spread = { 0, 5, -5, 10, -10 };
        for (int i = 0; i < spread.Length; i++)
        {
            GameObject point = Make("FirePoint" + (i + 1), gun.gameObject, 1f, spread[i] / 50f);
            point.transform.localRotation = Quaternion.Euler(0f, 0f, spread[i]);
            // i 0 sets firePoint and i 1 to 4 set firePoint2 to firePoint5; a name Weapon2 lacks
            // gives null from GetField and a NullReferenceException.
            typeof(Weapon2).GetField(i == 0 ? "firePoint" : "firePoint" + (i + 1)).SetValue(gun, point.transform);
        }
        gun.ammoText = Make(name + "Ammo").AddComponent<ammoleft>();
        gun.ammoText.text = gun.ammoText.gameObject.AddComponent<Text>();
        gun.spriteRenderer = gun.gameObject.AddComponent<SpriteRenderer>();
        gun.pistol = new Sprite { name = "pistol" };
        gun.rocket = new Sprite { name = "rocket" };
        gun.shotgun = new Sprite { name = "shotgun" };
        gun.machinegun = new Sprite { name = "machinegun" };
        GameObject prefabs = Make(name + "Prefabs");
        // Under this inactive parent the prefabs never Start or Update and FindObjectsOfType skips
        // them; Instantiate puts a copy at the root, active, so it runs.
        prefabs.SetActive(false);
        gun.bulletPrefab = Projectile("Bullet", prefabs, 7);
        gun.misslePrefab = Projectile("Missle", prefabs, 25);
        gun.shotPrefab = Projectile("Pellet", prefabs, 5);
        return gun;
    }

    static GameObject Projectile(string name, GameObject prefabs, int damage)
    {
        GameObject go = Make(name, prefabs);
        Slicer2D.Shot shot = go.AddComponent<Slicer2D.Shot>();
        shot.damage = damage;
        shot.rb = go.AddComponent<Rigidbody2D>();
        shot.rb.gravityScale = 0f;
        return go;
    }
}
