// Does the engine's part: builds each scene's objects, runs frames and turns typed commands into clicks, taps and drags.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Simulated seconds passed to each engine frame; Wait(3) advances the scene by 0.3 seconds.
    /// </summary>
    const float FrameTime = 0.1f;
    // the tile prefab that each of the scripts' prefab fields stands for, by its map code
    static readonly Dictionary<string, string> Codes = new Dictionary<string, string>
    {
        ["Water"] = "wa", ["Grass"] = "g", ["Castle"] = "ca", ["SmallHouses"] = "ra", ["Houses"] = "ra", ["Farm"] = "fa",
        ["Houses2"] = "r2", ["Appartments1"] = "ra1", ["Farm2"] = "f2", ["TextileMill"] = "tm", ["ClothingFactory"] = "cf",
        ["Mine"] = "ma", ["Mine2"] = "m2", ["Refinery"] = "or",
    };
    /// <summary>
    /// Filled once in Start with one prefab per distinct code, so Houses and SmallHouses share the
    /// single "ra" prefab; Add hands these out by field name.
    /// </summary>
    static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Pointer position shared by all commands; it starts at the origin and only drag moves it, so
    /// later presses happen where the last drag ended.
    /// </summary>
    static Vector3 mouse;

    public static void Main()
    {
        Start();
        Console.Write(Screen());
        string line;
        // Runs until standard input ends, printing the screen after each command, so each printed
        // block shows the state that command left.
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
            Console.Write(Screen());
        }
    }

    public static void Start()
    {
        // Each code gets one prefab with a collider, so Tile's overlap box can find it, a
        // SelectTile to take taps, and scale 2 to fill one two-unit map cell.
        foreach (string code in Codes.Values.Distinct())
        {
            GameObject tile = new GameObject(code);
            tile.AddComponent<Collider>();
            tile.AddComponent<SelectTile>();
            tile.transform.localScale = new Vector3(2, 2, 2);
            prefabs[code] = Engine.Prefab(tile);
        }
        // Each builder runs when its scene loads and creates that scene's objects through Add,
        // which also wires up their fields.
        Engine.Register("MenuScene", () => Add(typeof(ButtonMenu), "Menu"));
        Engine.Register("LoadingScene", () =>
        {
            MultidementionalArrayCreation world = (MultidementionalArrayCreation)Add(typeof(MultidementionalArrayCreation), "World");
            // A 20 by 20 map; Screen, the tap bounds and the tests rely on GameVar.Length and
            // Width matching it.
            world.Length = 20;
            world.Width = 20;
            world.Iterations = 4;
            world.GoToGameWhenDone = true;
            Add(typeof(LoadingBarTest), "Loader");
        });
        Engine.Register("Game", () =>
        {
            // the look zone behind the UI goes first, so that a drag reaches the camera in the same frame
            Add(typeof(TouchLookInput), "LookZone");
            Add(typeof(IsMouseOverTouchZone), "Panel");
            Add(typeof(islandBuilder), "IslandBuilder");
            Add(typeof(upgradeButtons), "upgrader");
            Add(typeof(InfoBar), "InfoBar");
            Add(typeof(stats), "Stats");
            ((NextTurn)Add(typeof(NextTurn), "NextTurn")).maxTurns = 20;
            Add(typeof(BackToMenu), "Back");
            Add(typeof(selectionRing), "SelectionRing");
            cameraPos camera = (cameraPos)Add(typeof(cameraPos), "Camera");
            // Slider and camera height are set together, so the slider starts at the height the
            // camera starts with.
            camera.HeightSlider.value = camera.Height = 20;
            camera.Sensitivity = 10;
            camera.transform.position = new Vector3(20, 20, 0);
            Add(typeof(sliderEnabled), "SliderEnabled");
            Add(typeof(deactivateOnPlay), "OnPlay");
        });
        Engine.Register("SettingsScene", () =>
        {
            Add(typeof(SettingsScript), "Settings");
            Add(typeof(BackToMenu), "Back");
        });
        Engine.Register("ScoresScene", () => Add(typeof(BackToMenu), "Back"));
        Engine.Register("EndGame", () => Add(typeof(EndGame), "EndGame"));
        // The menu builds on load; the three frames let its scripts start before the first command
        // arrives.
        SceneManager.LoadScene("MenuScene");
        Wait(3);
    }

    // puts a component of that type on the scene's object of that name, and joins each public field of a script
    // to the scene's object named as the field, or to the tile prefab it stands for
    static Component Add(Type type, string name)
    {
        // Reuses an object and component already in the scene, so an object named by several
        // fields is built once and shared.
        GameObject gameObject = Find(name) ?? new GameObject(name);
        Component component = gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
        if (component is MonoBehaviour)
        {
            // Only fields declared on the type itself are joined; inherited public fields are left
            // as they are.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(GameObject))
                {
                    // Prefab codes win over names: a field called Farm gets the "fa" prefab even
                    // if an object named Farm exists; other names get the found object or a new
                    // empty one.
                    field.SetValue(component, Codes.ContainsKey(field.Name) ? prefabs[Codes[field.Name]] : Find(field.Name) ?? new GameObject(field.Name));
                }
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    // Component fields recurse through Add, so the named object gets that
                    // component and its own fields are joined in turn; the camera's HeightSlider
                    // field, for example, yields an object named HeightSlider carrying a Slider.
                    field.SetValue(component, Add(field.FieldType, field.Name));
                }
            }
        }
        return component;
    }

    static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.name == name); }

    static T Shown<T>(string name) where T : Component
    {
        // Only active objects count, so a hidden button or slider is reported as missing rather
        // than pressed.
        T component = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeSelf && o.GetComponent<T>() != null)?.GetComponent<T>();
        if (component == null)
        {
            Console.WriteLine("No " + name + " on the screen");
        }
        return component;
    }

    static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    static void Press(bool held, int frames)
    {
        // Sends the pointer state and then runs frames, so scripts polling the mouse see it held
        // during them; Press(false, 0) releases without advancing.
        Engine.Mouse(mouse, held);
        Wait(frames);
    }

    // the tile standing on map cell x, y
    static GameObject Tile(int x, int y)
    {
        // Cell x, y sits at world (2x, 0, 2y), so cell 11,10 is probed at (22, 0, 20); the tiny
        // box only hits a collider at that point, and null comes back when no tile is there.
        return Physics.OverlapBox(new Vector3(x * 2, 0, y * 2), new Vector3(0.1f, 0.1f, 0.1f), Quaternion.identity).FirstOrDefault()?.gameObject;
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.ElementAtOrDefault(1) ?? "";
        // The single & makes both parses run, so b is set even when the first word is not a
        // number; numbers is true only when both parse.
        bool numbers = float.TryParse(name, out float a) & float.TryParse(words.ElementAtOrDefault(2), out float b);
        switch (words.ElementAtOrDefault(0))
        {
            case "click":
                Button button = Shown<Button>(name);
                GameObject panel = Find("Panel");
                if (button == null)
                {
                    return;
                }
                // Wrapping the press in pointer-enter and pointer-exit on Panel makes it happen
                // while the pointer counts as over that object.
                if (panel != null)
                {
                    Engine.Send(panel, EventTriggerType.PointerEnter, new PointerEventData());
                }
                // One held frame, then a release with no frame between, comes before onClick; the
                // four frames after let the click's effects, such as a scene change, settle.
                Press(true, 1);
                Press(false, 0);
                button.onClick.Invoke();
                if (panel != null)
                {
                    Engine.Send(panel, EventTriggerType.PointerExit, new PointerEventData());
                }
                Wait(4);
                break;
            case "tap":
                int x = (int)a, y = (int)b;
                // Only whole numbers inside the map pass: "tap 2.5 1" fails x != a, and "tap 20 0"
                // fails x >= GameVar.Length on the 20 by 20 map.
                if (Engine.Scene != "Game" || !numbers || x != a || y != b || x < 0 || y < 0 || x >= GameVar.Length || y >= GameVar.Width)
                {
                    Console.WriteLine("No cell " + name + "," + words.ElementAtOrDefault(2) + " on the map");
                    return;
                }
                Press(true, 1);
                Press(false, 0);
                // The tile receives OnMouseUpAsButton directly, as if the mouse had been released
                // over it.
                Tile(x, y).SendMessage("OnMouseUpAsButton");
                Wait(3);
                break;
            case "drag":
                GameObject zone = Find("LookZone");
                if (zone == null || !numbers)
                {
                    Console.WriteLine("No look zone on the screen");
                    return;
                }
                // One event object carrying the starting position is sent with both the down and
                // the up.
                PointerEventData pointer = new PointerEventData { pointerId = -1, position = mouse };
                Engine.Send(zone, EventTriggerType.PointerDown, pointer);
                Press(true, 1);
                // The pointer moves by DX, DY between two held frames, so the look zone sees
                // motion while pressed; drag 5 0 from the origin ends at (5, 0).
                mouse = new Vector3(mouse.x + a, mouse.y + b, 0);
                Press(true, 1);
                Engine.Send(zone, EventTriggerType.PointerUp, pointer);
                // Release comes after PointerUp, then three frames let the camera follow.
                Press(false, 3);
                break;
            case "slide":
                Slider slider = Shown<Slider>(name);
                if (slider != null && float.TryParse(words.ElementAtOrDefault(2), out float value))
                {
                    slider.value = value;
                    Wait(3);
                }
                break;
            case "toggle":
                Toggle toggle = Shown<Toggle>(name);
                if (toggle != null)
                {
                    toggle.isOn = !toggle.isOn;
                    Wait(3);
                }
                break;
            case "wait":
                // A missing or non-numeric N parses as 0 and runs no frames; fractions are
                // truncated.
                Wait((int)a);
                break;
            default:
                Console.WriteLine("Commands: click NAME, tap X Y, drag DX DY, slide NAME V, toggle NAME, wait N");
                break;
        }
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.Scene + "\n");
        List<GameObject> shown = Engine.Objects.Where(o => o.activeSelf).ToList();
        // Only active objects are listed, in Engine.Objects order.
        screen.AppendLine("buttons: " + string.Join(" ", shown.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
        foreach (GameObject o in shown)
        {
            if (o.GetComponent<Text>() != null)
            {
                // Newlines become " | " so each text stays on one line of the screen.
                screen.AppendLine(o.name + ": " + o.GetComponent<Text>().text.Replace("\n", " | "));
            }
            if (o.GetComponent<Slider>() != null)
            {
                screen.AppendLine(o.name + ": " + o.GetComponent<Slider>().value);
            }
            if (o.GetComponent<Toggle>() != null)
            {
                screen.AppendLine(o.name + ": " + (o.GetComponent<Toggle>().isOn ? "on" : "off"));
            }
        }
        if (Engine.Scene == "Game")
        {
            // Relies on the Camera object that the Game builder always adds.
            Vector3 camera = Find("Camera").transform.position;
            screen.AppendLine("Camera: " + camera.x + ", " + camera.y + ", " + camera.z);
            screen.AppendLine("tiles, a row for each x, a column for each y:");
            for (int x = 0; x < GameVar.Length; x++)
            {
                for (int y = 0; y < GameVar.Width; y++)
                {
                    // Each cell is padded to four characters, and "-" marks a cell with no tile;
                    // rows run over x, so the castle at cell 10,10 shows in row 10, column 10.
                    screen.Append((Tile(x, y)?.name ?? "-").PadRight(4));
                }
                screen.AppendLine();
            }
        }
        return screen.ToString();
    }
}
