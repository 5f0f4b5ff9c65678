// The start: plays Unity's part for the game. It loads the boot scene with Main in it, builds each
// scene the game asks for with the objects and inspector fields it would have, runs frames, and
// turns typed commands into presses, clicks, pointer events and trigger contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Workflow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the scene table, the command loop and the screen dump. Every member is static and shares
/// the engine's Host frame loop and SceneManager state.
/// </summary>
public static class Program
{
    /// <summary>
    /// Every button MakeButton builds gets these two clips through its GenericButton. They are
    /// created once, when the class is first used.
    /// </summary>
    static readonly AudioClip HoverAudio = AudioClip.Create("Hover", 50, 1, 100, false);
    static readonly AudioClip ClickAudio = AudioClip.Create("Click", 50, 1, 100, false);

    /// <summary>
    /// Keyed by the name SceneManager reports for a loaded scene. The sceneLoaded handler in Main
    /// looks the name up here and runs the builder, so a scene the game asks for without an entry
    /// gets only a log line and no objects.
    /// </summary>
    static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
    {
        { "Boot", () => Make("Main").AddComponent<global::Main>() },
        { "LoadingScreen", () => Label("Loading", "Loading...") },
        { "ImageScreen", BuildImageScreen },
        { "MoviePlayer", BuildMoviePlayer },
        { "MainMenu", BuildMainMenu },
        { "Ingame", BuildIngame },
        { "Inventory", BuildInventory },
        { "NotesList", BuildNotesList },
        { "NoteViewer", BuildNoteViewer },
        { "Options", BuildOptions },
        { "MapViewer", BuildMapViewer },
        { "PauseMenu", BuildPauseMenu },
        { "ItemViewer", BuildItemViewer },
        { "Room2", () => Make("Room2").AddComponent<Room2>() }
    };

    public static void Main()
    {
        // Registered before the first LoadScene, so that Boot is built through the same path as
        // every later scene.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Action build;
            if (Scenes.TryGetValue(scene.name, out build)) build();
            else Debug.Log("No scene named " + scene.name);
        };
        SceneManager.LoadScene("Boot");
        // Loads asked for during a frame are applied at that frame's end. Running five frames lets
        // the requests made while Boot's objects start take effect before the first screen is
        // printed.
        RunFrames(5);
        PrintScreen();

        string line;
        // HasQuit is tested before ReadLine, so once Application.Quit has run no further input
        // line is read.
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped because splitting them gives an empty array, and RunCommand
            // reads words[0] unconditionally.
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            // Empty entries are dropped, so "click   Exit" still gives two words. An object whose
            // name holds a space, such as "Main Camera", cannot be named in a command.
            RunCommand(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            PrintScreen();
        }
        if (Host.HasQuit) Console.WriteLine("The game quit.");
    }

    static void RunFrames(int count)
    {
        // Stops early once the game quits, so no frame runs after Application.Quit.
        for (int i = 0; i < count && !Host.HasQuit; i++) Host.Frame();
    }

    /// <summary>
    /// wait SECONDS, press BUTTON, click OBJECT, enter OBJECT, leave OBJECT,
    /// point OBJECT enter|exit|down|up, set OBJECT VALUE. Events reach the game at the start of the
    /// next frame; a few frames follow each command.
    /// </summary>
    static void RunCommand(string[] words)
    {
        // Missing words become empty strings. Find("") then throws inside the posted action, and
        // Host.Frame catches and logs that exception instead of it reaching this loop.
        string target = words.Length > 1 ? words[1] : string.Empty;
        string value = words.Length > 2 ? words[2] : string.Empty;
        switch (words[0])
        {
            case "wait":
                // Seconds are turned into whole frames at Host.FrameTime each: "wait 1" gives 1 /
                // 0.02 = 50 frames. The invariant culture means a dot is always the decimal mark.
                // Wait returns before the trailing five frames.
                RunFrames((int)Math.Round(float.Parse(target, CultureInfo.InvariantCulture) / Host.FrameTime));
                return;
            case "press":
                // Not posted: the name goes straight into the input's pending set, which
                // Input.NextFrame makes current at the start of the next frame, for that one frame
                // only.
                UnityEngine.Input.Press(target);
                break;
            case "click":
                // Posted, so the lookup and the onClick listeners run at the start of the next
                // frame, against the scenes loaded at that moment.
                Host.Post(() => Find(target).GetComponent<Button>().onClick.Invoke());
                break;
            case "enter":
                // Both trigger commands pass the Collider of the object named Player. Only the
                // Ingame builder makes one, so elsewhere Find throws and the error is logged.
                Host.Post(() => Find(target).SendMessage("OnTriggerEnter", Find("Player").GetComponent<Collider>()));
                break;
            case "leave":
                Host.Post(() => Find(target).SendMessage("OnTriggerExit", Find("Player").GetComponent<Collider>()));
                break;
            case "point":
                Host.Post(() => Point(Find(target), value));
                break;
            case "set":
                Host.Post(() => Set(Find(target), value));
                break;
            default:
                Console.WriteLine("Unknown command: " + words[0]);
                return;
        }
        // Each event command is followed by five frames, so the posted action and whatever it
        // triggers have run before PrintScreen shows the result.
        RunFrames(5);
    }

    static void Point(GameObject target, string pointerEvent)
    {
        // One fresh event object per command. Every component on the target that implements the
        // handler matching the word is called, in GetComponents order; an unknown word calls
        // nothing.
        PointerEventData data = new PointerEventData();
        foreach (Component component in target.GetComponents<Component>())
        {
            if (pointerEvent == "enter" && component is IPointerEnterHandler) ((IPointerEnterHandler)component).OnPointerEnter(data);
            if (pointerEvent == "exit" && component is IPointerExitHandler) ((IPointerExitHandler)component).OnPointerExit(data);
            if (pointerEvent == "down" && component is IPointerDownHandler) ((IPointerDownHandler)component).OnPointerDown(data);
            if (pointerEvent == "up" && component is IPointerUpHandler) ((IPointerUpHandler)component).OnPointerUp(data);
        }
    }

    static void Set(GameObject target, string value)
    {
        // Each control type present on the object gets the value, parsed for that type: a float
        // for a Slider, an int index for a Dropdown, "true" or "false" for a Toggle. An object
        // with none of them is left unchanged.
        if (target.GetComponent<Slider>() != null) target.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
        if (target.GetComponent<Dropdown>() != null) target.GetComponent<Dropdown>().value = int.Parse(value);
        if (target.GetComponent<Toggle>() != null) target.GetComponent<Toggle>().isOn = bool.Parse(value);
    }

    /// <summary>
    /// An active object by name, looked for in the scene loaded last first, as the screen on top
    /// is the one a player clicks.
    /// </summary>
    static GameObject Find(string name)
    {
        // Scenes are walked from the highest index down, and the first name match wins. Several
        // screens each build an "Exit" button, so "click Exit" reaches the one in the scene loaded
        // most recently.
        for (int i = SceneManager.sceneCount - 1; i >= 0; i--)
        {
            foreach (GameObject go in Objects(SceneManager.GetSceneAt(i)))
            {
                if (go.name == name) return go;
            }
        }
        throw new ArgumentException("No active object named " + name);
    }

    static IEnumerable<GameObject> Objects(Scene scene)
    {
        // Flattens each root's whole hierarchy, the root included, into one sequence of
        // GameObjects through their Transforms.
        return scene.GetRootGameObjects().SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
    }

    static void PrintScreen()
    {
        // A workflow with no current element prints "none" instead of failing.
        WorkflowElement element = Root.Workflow.GetCurrentWorkflowElement();
        List<string> scenes = Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name).ToList();
        Console.WriteLine("[screen] element: {0} | scenes: {1} | cursor: {2}", element == null ? "none" : element.Name, string.Join(", ", scenes), Cursor.visible ? "visible" : "hidden");
        // For each scene, first the names of all its objects, then one line for every component
        // Describe has text for. Components it returns null for are left out.
        for (int i = 0; i < scenes.Count; i++)
        {
            Console.WriteLine("  {0} objects: {1}", scenes[i], string.Join(", ", Objects(SceneManager.GetSceneAt(i)).Select(go => go.name)));
            foreach (GameObject go in Objects(SceneManager.GetSceneAt(i)))
            {
                foreach (Component c in go.GetComponents<Component>())
                {
                    string shown = Describe(c);
                    if (shown != null) Console.WriteLine("  {0}/{1}: {2}", scenes[i], go.name, shown);
                }
            }
        }
    }

    static string Describe(Component c)
    {
        // The first matching test wins, so the order matters. A turned Player prints only its
        // position, because the Player test comes before the rotation test. An AudioSource appears
        // only while playing.
        if (c is Text) return string.Format("Text \"{0}\" {1}", ((Text)c).text, ((Text)c).color);
        if (c is RawImage) return string.Format("RawImage {0} {1}", ((RawImage)c).texture ? ((RawImage)c).texture.name : "none", ((RawImage)c).color);
        if (c is Button) return "Button";
        if (c is Renderer) return ((Renderer)c).enabled ? "Renderer shown" : "Renderer hidden";
        if (c is Toggle) return "Toggle " + ((Toggle)c).isOn;
        if (c is Slider) return "Slider " + ((Slider)c).value.ToString(CultureInfo.InvariantCulture);
        Dropdown d = c as Dropdown;
        // A value outside the option list, such as -1 or any value on an empty list, prints "-"
        // rather than indexing out of range.
        if (d != null) return string.Format("Dropdown {0} of [{1}]", d.value >= 0 && d.value < d.options.Count ? d.options[d.value] : "-", string.Join(" | ", d.options));
        AudioSource a = c as AudioSource;
        if (a != null && a.isPlaying) return string.Format(CultureInfo.InvariantCulture, "AudioSource {0} playing at volume {1}", a.clip.name, a.volume);
        if (c.tag == "Player" && c is Transform) return "Player at " + c.transform.position;
        if (c is Transform && c.transform.rotation.eulerAngles.y != 0) return "turned " + c.transform.rotation.eulerAngles;
        return null;
    }

    // Scene building: what a scene file and the inspector would hold.

    static GameObject Make(string name, GameObject parent = null, float x = 0)
    {
        // Every object starts at (x, 0, 0). Only the door entrances pass an x here; every other
        // call leaves it at 0.
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, 0);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Text Label(string name, string text, GameObject parent = null)
    {
        // The Text sits on its own new object, so its name is what Find and the screen dump use.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static RawImage Picture(string name)
    {
        return Make(name).AddComponent<RawImage>();
    }

    /// <summary>
    /// A menu button: its label is a child Text, and GenericButton recolours it and plays sounds.
    /// </summary>
    static Button MakeButton(string name, UnityAction onClick = null)
    {
        // The label child is named after the button plus "Label", for example "ExitLabel". The
        // button object keeps the plain name that "click" targets. A listener is optional because
        // the menus reach their buttons through their Buttons arrays instead.
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        Button button = go.AddComponent<Button>();
        GenericButton generic = go.AddComponent<GenericButton>();
        generic.HoverAudio = HoverAudio;
        generic.ClickAudio = ClickAudio;
        Label(name + "Label", name, go);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static void BuildImageScreen()
    {
        GameObject go = Make("ImageScreen");
        go.AddComponent<AudioSource>();
        // The screen and its RawImage are separate root objects; the screen only holds a reference
        // to the picture.
        ImageScreen screen = go.AddComponent<ImageScreen>();
        screen.Image = Picture("Image");
        screen.FinishWhenAudioEnds = false;
    }

    static void BuildMoviePlayer()
    {
        GameObject go = Make("MoviePlayer");
        go.AddComponent<AudioSource>();
        go.AddComponent<MoviePlayer>().Image = Picture("Movie");
    }

    static void BuildMainMenu()
    {
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        // Each MainMenuButton's Name is the same string as the button object's name, so a name in
        // the array is also a name "click" can reach.
        camera.AddComponent<MainMenu>().Buttons = new[] { "NewGame", "Options", "Credits", "Quit" }
            .Select(name => new MainMenuButton { Name = name, Button = MakeButton(name) }).ToArray();
    }

    static void BuildIngame()
    {
        // The player object is tagged "Player", which Describe uses to print its position, and is
        // named "Player", which the enter and leave commands look up.
        Make("Room1").AddComponent<Room1>();
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<CharacterController>();

        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Ingame ingame = camera.AddComponent<Ingame>();
        ingame.Player = player;
        ingame.IngameText = Label("IngameText", string.Empty);
        CameraFadeController fade = camera.AddComponent<CameraFadeController>();
        fade.FadeColor = new Color(0, 0, 0, 0);
        fade.FadeImage = Picture("Fade");

        // Bare objects with only a Transform. The skinned mesh object's renderer starts disabled,
        // so the dump shows "Renderer hidden" until something enables it.
        foreach (string name in new[] { "PoleLight", "gr_10", "gr_0", "gr_1" }) Make(name);
        Make("25_RobbietheRabbit_0.2_0_0").AddComponent<SkinnedMeshRenderer>().enabled = false;

        // Each area gets a tier range and its lines of text; the params array is copied into a new
        // list.
        MakeInspectionArea("InspectionArea", 0, 1, "An old desk, covered in dust.", "Something scratches inside the wall.");
        MakeInspectionArea("InspectionArea2", 1, 2, "A toy rabbit sits on the shelf.", "Its eyes follow you.");

        // MakePickup returns the item, so a parameter can be set in the same statement. Values are
        // stored as strings: the first aid kit carries "25" as text, not as a number.
        MakePickup("PickupeableNote", MakeItem<NoteItem>("Diary", ItemType.Note), -1).SetParameter("ID", "2");
        MakePickup("PickupeableKey", MakeItem<KeyItem>("Rusty key", ItemType.Key, "Use", "Inspect"), -1).SetParameter("DoorID", "1");
        MakePickup("PickupeableHealth", MakeItem<HealthItem>("First aid kit", ItemType.Health, "Use", "Inspect"), 3).SetParameter("Health", "25");
        MakePickup("PickupeableAmmo", MakeItem<AmmunitionItem>("Bullets", ItemType.Ammunition, "Reload", "Inspect"), -1);
        MakePickup("PickupeableWeapon", MakeItem<WeaponItem>("Revolver", ItemType.Gun, "Equip", "Reload", "Inspect"), 1);
        MakePickup("PickupeableObject", MakeItem<ObjectItem>("Music box", ItemType.Object, "Use", "Inspect"), -1);
        MakePickup("PickupeableMap", MakeItem<MapItem>("House map", ItemType.Map, "Read"), -1);

        // The locked door has ID 1, the same number the key pickup carries as DoorID "1". Its
        // entrance object sits at x = 10, and the back door's at x = 20.
        MakeDoor("LockedDoor", DoorState.Locked, "Room2", string.Empty, 1, 4, 10);
        MakeDoor("BackDoor", DoorState.Opened, "Ingame", "Ingame.BackDoor", -1, -1, 20);

        Make("VirtualInputController").AddComponent<VirtualInputController>();
        // Both virtual buttons use the axis name "Action"; one is a Button type with no key, the
        // other a Keyboard type bound to Space.
        MakeVirtualButton("VirtualAction", VirtualButtonType.Button, KeyCode.None);
        MakeVirtualButton("VirtualKey", VirtualButtonType.Keyboard, KeyCode.Space);
    }

    static void MakeInspectionArea(string name, int minTier, int goToTier, params string[] texts)
    {
        InspectionArea area = Make(name).AddComponent<InspectionArea>();
        area.MinTier = minTier;
        area.GoToTier = goToTier;
        area.Texts = new List<string>(texts);
    }

    static T MakeItem<T>(string name, ItemType type, params string[] commands) where T : Item, new()
    {
        // The description is built from the lowered name: "Rusty key" gives "A rusty key from the
        // house." The 1x1 texture is named after the item, so a RawImage showing it prints that
        // name.
        T item = new T { Name = name, Description = "A " + name.ToLower() + " from the house.", Type = type };
        item.Image = new Texture2D(1, 1) { name = name };
        // The model object is taken out of every scene, so it never shows in the screen dump.
        item.UsedObject = Host.Prefab(new GameObject(name + " model"));
        item.Commands.AddRange(commands);
        return item;
    }

    static Item MakePickup(string name, Item item, int goToTier)
    {
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        // Every pickup gets an AudioSource on its own object. It returns the item, not the object,
        // so callers can chain parameter settings.
        Pickupeable pickup = go.AddComponent<Pickupeable>();
        pickup.UsedItem = item;
        pickup.GoToTier = goToTier;
        return item;
    }

    static void MakeDoor(string name, DoorState state, string gotoScene, string cameFrom, int id, int goToTier, float x)
    {
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        Door door = go.AddComponent<Door>();
        door.State = state;
        door.GotoSceneName = gotoScene;
        door.CameFrom = cameFrom;
        door.ID = id;
        door.GoToTier = goToTier;
        door.LockedMessage = "The door is locked.";
        door.UnlockedMessage = "The key turns in the lock.";
        door.EnterPosition = Make(name + "Entrance", null, x);
    }

    static void MakeVirtualButton(string name, VirtualButtonType type, KeyCode key)
    {
        GameObject go = Make(name);
        // The Button is added before the VirtualButton on the same object.
        go.AddComponent<Button>();
        VirtualButton button = go.AddComponent<VirtualButton>();
        button.Type = type;
        button.AxisName = "Action";
        button.KeyName = key;
    }

    static void BuildInventory()
    {
        Inventory inventory = Make("Inventory").AddComponent<Inventory>();
        inventory.StatusImage = Picture("Status");
        inventory.EquipmentImage = Picture("Equipment");
        inventory.CategoryText = Label("Category", string.Empty);
        // Five item slots, named Slot0 to Slot4. There are three command buttons, which is also
        // the most Commands any item built here has: the revolver's Equip, Reload and Inspect.
        inventory.ItemImages = Enumerable.Range(0, 5).Select(i => new InventoryItemImage { Name = "Slot" + i, Image = Picture("Slot" + i) }).ToArray();
        inventory.DescriptionText = Label("Description", string.Empty);
        inventory.CommandButtons = Enumerable.Range(0, 3).Select(i => new InventoryCommandButton { Name = "Command" + i, Button = MakeButton("Command" + i) }).ToArray();
        inventory.ActionText = Label("ActionText", string.Empty);
        // Eight menu buttons, each with its object name equal to its Name entry.
        inventory.Buttons = new[] { "CategoryLeft", "CategoryRight", "ItemLeft", "ItemRight", "Notes", "Option", "Map", "Exit" }
            .Select(name => new InventoryMenuButton { Name = name, Button = MakeButton(name) }).ToArray();
    }

    static void BuildNotesList()
    {
        NotesList list = Make("NotesList").AddComponent<NotesList>();
        GameObject container = Make("NotesContainer");
        container.AddComponent<VerticalLayoutGroup>();
        container.AddComponent<ContentSizeFitter>();
        list.NotesContainer = container.AddComponent<RectTransform>();
        // The note button is built in the scene and then detached as a prefab, so it leaves the
        // scene's objects. The "no notes" message follows the same path.
        list.NoteButton = Host.Prefab(MakeButton("NoteButton").gameObject);
        Text message = Label("NoNotesMessage", "You have not found any notes yet.");
        message.gameObject.AddComponent<RectTransform>();
        list.NoNotesMessage = Host.Prefab(message.gameObject);
        // Exit is wired straight to the list's handler; no reference to it is kept.
        MakeButton("Exit", list.OnExitClicked);
    }

    static void BuildNoteViewer()
    {
        NoteViewer viewer = Make("NoteViewer").AddComponent<NoteViewer>();
        viewer.NoteTitle = Label("NoteTitle", string.Empty);
        viewer.PageText = Label("PageText", string.Empty);
        // Page buttons are kept on the viewer and also call its handlers when clicked.
        viewer.PageUpButton = MakeButton("PageUp", viewer.OnPageUpClicked);
        viewer.PageDownButton = MakeButton("PageDown", viewer.OnPageDownClicked);
        MakeButton("Exit", viewer.OnExitClicked);
    }

    static void BuildOptions()
    {
        Options options = Make("Options").AddComponent<Options>();
        // Each control is on an object named for its setting, so "set Music 0.5" or "set
        // Fullscreen false" reaches it through Set.
        options.ResolutionDropdown = Make("Resolution").AddComponent<Dropdown>();
        options.FullscreenToggle = Make("Fullscreen").AddComponent<Toggle>();
        options.QualityDropdown = Make("Quality").AddComponent<Dropdown>();
        options.MusicSlider = Make("Music").AddComponent<Slider>();
        options.SFXSlider = Make("SFX").AddComponent<Slider>();
        MakeButton("Apply", options.OnApplyClicked);
        MakeButton("Exit", options.OnExitClicked);
    }

    static void BuildMapViewer()
    {
        MapViewer viewer = Make("MapViewer").AddComponent<MapViewer>();
        // The title is fixed text; the viewer keeps no reference to it.
        Label("MapTitle", "Map of the house");
        MakeButton("Exit", viewer.OnExitClicked);
    }

    static void BuildPauseMenu()
    {
        // Resume and Exit are the only pause menu entries.
        Make("PauseMenu").AddComponent<PauseMenu>().Buttons = new[] { "Resume", "Exit" }
            .Select(name => new PauseMenuButton { Name = name, Button = MakeButton(name) }).ToArray();
    }

    static void BuildItemViewer()
    {
        ItemViewer viewer = Make("ItemViewer").AddComponent<ItemViewer>();
        // Both texts start empty.
        viewer.ItemTitle = Label("ItemTitle", string.Empty);
        viewer.ItemDescription = Label("ItemDescription", string.Empty);
        MakeButton("Exit", viewer.OnExitClicked);
    }
}
