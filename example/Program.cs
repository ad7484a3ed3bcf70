// The start: does Unity's part for the game's scripts. It builds each scene's objects and
// inspector values as the scenes would (blank named placeholders stand for art, sounds and
// styles), runs frames, and takes typed commands from standard input.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

// A button of the IHS_Ad scene's canvas, calling what the scene's button calls.
public class UiButton : MonoBehaviour
{
    /// <summary>
    /// Called by the "click TEXT" command when no drawn IMGUI button shows that text; the label
    /// matched is the text of the Text component on the same object.
    /// </summary>
    public Action onClick;
}

/// <summary>
/// Start registers the four scene builders by name, and the engine runs a builder once a LoadScene
/// takes effect at the end of a frame. Do turns each typed command into input and frames, then
/// prints the log and what was drawn. Main repeats Do until the game quits or input ends.
/// </summary>
public static class Program
{
    /// <summary>
    /// Recorded before each frame runs, so the printed heading names the scene whose OnGUI drew the
    /// listed controls, even when that frame switched to another scene.
    /// </summary>
    static string sDrawnScene;

    public static void Main()
    {
        Console.Write(Start());
        string sLine;
        // ReadLine gives null at the end of input, so a piped command list ends the loop as
        // quitting does.
        while (!Engine.bQuit && (sLine = Console.ReadLine()) != null)
        {
            Console.Write(Do(sLine));
        }
    }

    public static string Start()
    {
        // Reset comes first, so a repeated Start has no objects, saved prefs or elapsed time left
        // from an earlier run.
        Engine.Reset();
        Engine.scenes["LanguageAndInput"] = BuildLanguageAndInput;
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Game"] = BuildGame;
        Engine.scenes["IHS_Ad"] = BuildIHS_Ad;
        // LoadScene only records the name, and the scene is built at the end of the next frame.
        // "wait 0.05" gives Math.Round(0.05 / (1/30)) = Math.Round(1.5) = 2 frames: the first
        // builds the scene and the second runs its Awake, Start, Update and OnGUI.
        SceneManager.LoadScene("LanguageAndInput");
        return Do("wait 0.05");
    }

    public static string Do(string sCommand)
    {
        // The command is split on single spaces. w[0] is the command and sRest is everything after
        // it, so names and labels may contain spaces. a and b are the first two arguments as
        // numbers, or 0 when they are missing or not numeric.
        string[] w = sCommand.Trim().Split(' ');
        string sRest = sCommand.Trim().Substring(w[0].Length).Trim();
        float a = w.Length > 1 && float.TryParse(w[1], out float f1) ? f1 : 0;
        float b = w.Length > 2 && float.TryParse(w[2], out float f2) ? f2 : 0;
        switch (w[0])
        {
            case "click":
                // The X Y form is taken only for exactly two numeric arguments. Anything else,
                // such as "click 3", is looked up as a label.
                if (w.Length == 3 && float.TryParse(w[1], out _) && float.TryParse(w[2], out _))
                {
                    Press(a, b);
                    break;
                }
                // IMGUI buttons from the last drawn frame are checked before UiButtons. When
                // several share a label, LastOrDefault takes the one drawn last.
                GUIControl c = GUI.controls.LastOrDefault(c => c.kind == "button" && Shown(c) == sRest);
                UiButton ui = Object.FindObjectsOfType<UiButton>().FirstOrDefault(u => u.GetComponent<Text>().text == sRest);
                if (c != null)
                {
                    // The press goes to the button's centre, in the same top-left coordinates as
                    // GUI rects.
                    Press(c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2);
                }
                else if (ui != null)
                {
                    ui.onClick();
                    // The handler is called directly, with no pointer input. Two frames then let
                    // its effects show.
                    Frames(2);
                }
                else
                {
                    return "no button " + sRest + "\n";
                }
                break;
            case "key":
                // The engine clears the down set at the end of each frame, so the key counts as
                // newly pressed only during the first of the two frames.
                Input.down.Add(sRest);
                Frames(2);
                break;
            case "touch":
                // One frame runs before the lookup, so a pending scene load has already replaced
                // the objects searched.
                Frames(1);
                GameObject g = Engine.objects.FirstOrDefault(o => o && o.activeSelf && o.name == sRest);
                if (g == null)
                {
                    return "no object " + sRest + "\n";
                }
                // OnMouseDown goes straight to every script on the object, with no hit test
                // against the pointer.
                Engine.SendAll(g, "OnMouseDown");
                Frames(1);
                break;
            case "mouse":
                // Axes are cleared at the end of each frame, so this motion is seen in the first
                // frame only.
                Input.axes["Mouse X"] = a;
                Input.axes["Mouse Y"] = b;
                Frames(2);
                break;
            case "drag":
                // The press starts at the screen centre. The offset is added to mousePosition as
                // it is, so a positive DY moves the pointer up.
                Hold(Screen.width / 2f, Screen.height / 2f);
                Input.mousePosition += new Vector3(a, b, 0);
                Frames(1);
                Release();
                break;
            case "hold":
                Hold(a, b);
                break;
            case "release":
                Release();
                break;
            case "wait":
                // Seconds become frames at fStep, with at least one frame; for example, 1 second
                // at 1/30 gives 30 frames.
                Frames(Math.Max(1, (int)Math.Round(a / Engine.fStep)));
                break;
            case "objects":
                // Returns the object list only: no frame runs and the log is not emptied.
                return Engine.objects.Aggregate(new StringBuilder(), (sb, o) => sb.AppendLine(Describe(o))).ToString();
            case "seed":
                // Only seeds the random generator. No frame runs and nothing is printed.
                UnityEngine.Random.InitState((int)a);
                return "";
            default:
                return "commands: click TEXT | click X Y | key NAME | touch NAME | mouse DX DY | drag DX DY | hold X Y | release | wait SECONDS | objects | seed N\n";
        }
        return Shown();
    }

    static void Frames(int n)
    {
        // Stops early once the game sets the quit flag, so later frames of a long wait are
        // skipped.
        for (int i = 0; i < n && !Engine.bQuit; i++)
        {
            sDrawnScene = Engine.sScene;
            Engine.Frame();
        }
    }

    // A press at a point counted from the top left, released on the next frame.
    static void Press(float x, float y)
    {
        Hold(x, y);
        Release();
    }

    // A finger put down at a point counted from the top left; it stays down until Release.
    static void Hold(float x, float y)
    {
        // Unity's mousePosition counts from the bottom, so y is flipped: with a height of 1080, y
        // = 100 becomes 980.
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        // "0" stands for the left mouse button: it is down for this one frame and stays held until
        // Release.
        Input.down.Add("0");
        Input.held.Add("0");
        Frames(1);
    }

    static void Release()
    {
        // The button counts as released for one frame, because the up set is cleared after that
        // frame.
        Input.held.Remove("0");
        Input.up.Add("0");
        Frames(1);
    }

    static string Shown(GUIControl c)
    {
        // Line breaks show as " / ". An empty text falls back to the texture's name, and then to
        // the style's name in brackets.
        return string.IsNullOrEmpty(c.text) ? c.texture ?? "[" + c.style + "]" : c.text.Replace("\n", " / ");
    }

    static string Shown()
    {
        StringBuilder sb = new StringBuilder();
        // The log is emptied once printed, so each message appears in one reply only.
        Engine.log.ForEach(s => sb.AppendLine("> " + s));
        Engine.log.Clear();
        sb.AppendLine("[" + sDrawnScene + "]");
        foreach (GUIControl c in GUI.controls)
        {
            sb.AppendLine($"  {c.kind} {Shown(c)} @{c.rect.x:0},{c.rect.y:0} {c.rect.width:0}x{c.rect.height:0}");
        }
        foreach (Text t in Object.FindObjectsOfType<Text>())
        {
            // A Text that carries a UiButton is listed as a button, with the label that "click
            // TEXT" matches.
            sb.AppendLine((t.GetComponent<UiButton>() ? "  button " : "  text ") + t.text.Replace("\n", " / "));
        }
        return sb.ToString();
    }

    static string Describe(GameObject g)
    {
        Renderer r = g.GetComponent<Renderer>();
        // Lists the scripts on the object that are switched off, by type name.
        string sOff = string.Join(", ", g.components.OfType<MonoBehaviour>().Where(c => !c.enabled).Select(c => c.GetType().Name));
        return g.name + " " + g.transform.position + " rot " + g.transform.localEulerAngles + (g.activeSelf ? "" : " inactive")
            + (r == null ? "" : (r.enabled ? " shown " : " hidden ") + r.material.mainTexture?.name) + (sOff == "" ? "" : " off: " + sOff);
    }

    static Transform At(string sName, float x, float z)
    {
        // Objects stand on the ground plane: y is always 0 and x, z come from the caller.
        GameObject g = new GameObject(sName);
        g.transform.position = new Vector3(x, 0, z);
        return g.transform;
    }

    static T Add<T>(string sName, float x = 0, float z = 0) where T : Component
    {
        return On<T>(At(sName, x, z).gameObject);
    }

    // Adds a component with blank placeholders, named after their fields, for its art and sounds.
    static T On<T>(GameObject g) where T : Component
    {
        T c = g.AddComponent<T>();
        // Only public fields still null after AddComponent get a placeholder, so values from field
        // initializers are kept. A Texture or subclass, a Sprite or an AudioClip gets a new empty
        // instance whose name is the field's name.
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
        {
            if (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip))
            {
                Object o = (Object)Activator.CreateInstance(f.FieldType);
                o.name = f.Name;
                f.SetValue(c, o);
            }
        }
        return c;
    }

    static void BuildLanguageAndInput()
    {
        CH_MenuLanguageAndInput menu = Add<CH_MenuLanguageAndInput>("LanguageAndInput");
        // The noise effect sits on the menu's own object.
        menu.noise = On<NoiseAndScratches>(menu.gameObject);
    }

    static void BuildMenu()
    {
        CH_Menu menu = Add<CH_Menu>("Menu");
        menu.sr = Add<SpriteRenderer>("Background");
        menu.noise = On<NoiseAndScratches>(menu.gameObject);
        menu.ad = On<A_Ad>(menu.gameObject);
        menu.optionsMenu = Add<CH_OptionsMenu>("OptionsMenu");
        // The options menu starts switched off and uses the main menu's noise effect as its
        // noise1.
        menu.optionsMenu.enabled = false;
        menu.optionsMenu.noise1 = menu.noise;
    }

    // Targets lead from the start to the exit; the clowns stand by them and the key's spots beside them.
    static void BuildGame()
    {
        CH_GameManager gm = Add<CH_GameManager>("GameManager");
        CH_OptionsMenu options = gm.optionsMenu = Add<CH_OptionsMenu>("OptionsMenu");
        options.bInGame = true;
        options.enabled = false;
        gm.pauseMenu = Add<CH_PauseMenu>("PauseMenu");
        gm.pauseMenu.enabled = false;

        // Two player copies are built, desktop and touch, both active. The game manager's Start
        // picks one by the saved MobileControls value.
        foreach (bool bMobile in new[] { false, true })
        {
            CH_Player player = Add<CH_Player>(bMobile ? "PlayerTouch" : "Player");
            GameObject g = player.gameObject;
            player.bIsForMobile = bMobile;
            On<CH_PlayerSoundManager>(g).audioSource = On<AudioSource>(g);
            CapsuleCollider range = On<CapsuleCollider>(g);
            range.isTrigger = true;
            // The trigger's radius is 3. The engine's trigger test compares the distance between
            // centres with the sum of both radii.
            range.radius = 3;
            On<SphereCollider>(g);
            On<CharacterController>(g);
            On<Rigidbody>(g).isKinematic = true;
            if (bMobile)
            {
                On<CH_MobileLook>(g);
            }
            else
            {
                options.mouseLook = On<MouseLook>(g);
            }
            // Each public CH_OptionsMenu field whose type is in the image-effects namespace gets a
            // new component on this copy. Fields with "Mobile" in their name go on the touch
            // player and the rest on the desktop one. This adds them without On's placeholders.
            foreach (FieldInfo f in typeof(CH_OptionsMenu).GetFields().Where(f => f.FieldType.Namespace == typeof(BloomOptimized).Namespace && f.Name.Contains("Mobile") == bMobile))
            {
                f.SetValue(options, g.AddComponent(f.FieldType));
            }
        }

        // The targets form a square: (0,5), (6,5), (6,11), with the exit at (0,11).
        Add<CH_Target>("Target1", 0, 5);
        Add<CH_Target>("Target2", 6, 5);
        Add<CH_Target>("Target3", 6, 11);
        gm.exitTarget = Add<CH_Target>("Exit", 0, 11);
        // Each clown stands midway between two neighbouring targets. For example, Clown1 at (3,5)
        // is between Target1 (0,5) and Target2 (6,5), and Clown4 at (0,8) is between the exit and
        // Target1.
        gm.clowns = new[] { Clown("Clown1", 3, 5), Clown("Clown2", 6, 8), Clown("Clown3", 3, 11), Clown("Clown4", 0, 8) };

        gm.key = Add<CH_Key>("Key");
        gm.key.audioSource = On<AudioSource>(gm.key.gameObject);
        gm.key.audioSource.clip = new AudioClip { name = "key" };
        gm.key.renderObject = Add<Renderer>("KeyModel").gameObject;
        // Each key spot lies one unit beside Target1, Target2 or Target3; for example, (-1,5) is
        // next to (0,5).
        gm.keySpots = new[] { At("KeySpot1", -1, 5), At("KeySpot2", 7, 5), At("KeySpot3", 7, 11) };

        On<Renderer>(Add<CH_Walltext>("Walltext", -2, 2).gameObject);
        Add<CH_HUD>("HUD");
        On<AudioSource>(Add<CH_Music>("Music").gameObject).clip = new AudioClip { name = "music" };
    }

    static GameObject Clown(string sName, float x, float z)
    {
        // A clown is a renderer with a capsule collider, so the Shoot raycast can hit it. The hit
        // collider's name matches the clown's object name.
        GameObject g = Add<Renderer>(sName, x, z).gameObject;
        On<CapsuleCollider>(g);
        return g;
    }

    static void BuildIHS_Ad()
    {
        CH_IHS_Ad ad = Add<CH_IHS_Ad>("IHS_Ad");
        ad.txt = Label("Text", "Would you like to try\n<b>interactive horror stories</b>?");
        ad.txtYes = Label("Yes", "YES");
        ad.txtNo = Label("No", "NO");
        // YES and NO call the ad's methods when clicked by their label.
        On<UiButton>(ad.txtYes.gameObject).onClick = ad.OpenIHS_Page;
        On<UiButton>(ad.txtNo.gameObject).onClick = ad.Close;
    }

    static Text Label(string sName, string text)
    {
        Text t = Add<Text>(sName);
        t.text = text;
        return t;
    }
}
