/*
 * Checks the game's jobs from the outside: each test builds a newline-separated script of commands
 * (wait, press, click, enter, leave, point, set), hands it to Play.Run, and searches the printed
 * text for state lines such as screen summaries, component values and object listings. Play.After
 * and Play.LineAfter narrow the search to text following a given step or marker, so an assertion
 * only passes if that state appears once the step has run. Scripts begin from Play.ToMenu or
 * Play.ToRoom and chain segments with Play.Reload; changing those shared pieces shifts every test
 * that uses them.
 */
using Xunit;

/// <summary>
/// One test a job the game offers, each playing the example in its own process.
/// </summary>
public class JobTests
{
    /// <summary>
    /// One long run shared by two tests: the door is tried without the key, both inspection spots
    /// are used to raise the tier, key and health kit are picked up, the inventory is checked, and
    /// finally the key opens the door, the credits play through the two waits and a new game
    /// starts. Later assertions look for text after the markers this run prints, so reordering
    /// segments changes which checks see which state.
    /// </summary>
    const string Walkthrough = Play.ToRoom + "enter LockedDoor\npress Action\npress Action\nleave LockedDoor\n"
        + "enter InspectionArea\npress Action\npress Action\npress Action\nleave InspectionArea\n" + Play.Reload
        + "enter InspectionArea2\npress Action\npress Action\npress Action\nleave InspectionArea2\n" + Play.Reload
        + "enter PickupeableKey\npress Action\npress Action\nenter PickupeableHealth\npress Action\npress Action\n" + Play.Reload
        + "enter LockedDoor\npress Action\npress Action\nleave LockedDoor\npress Inventory\nclick Exit\n" + Play.Reload
        + "enter PickupeableKey\npress Action\npress Action\nenter LockedDoor\npress Action\npress Action\npress Action\nwait 1\nwait 3\nclick NewGame\n";

    [Fact]
    public void BootLoadsDataAndBeginsTheIntro()
    {
        // An empty script still boots the game, so loading and the first screen are checked
        // without any input.
        string output = Play.Run(string.Empty);
        Assert.Contains("Loaded tiers", output);
        Assert.Contains("Loaded notes", output);
        // The screen summary reads element, then the loaded scenes in load order, then the cursor
        // state, all joined by " | ".
        Assert.Contains("[screen] element: IntroImage | scenes: ImageScreen | cursor: hidden", output);
    }

    [Fact]
    public void ImageScreensShowForTheirTimeAndCancelSkips()
    {
        // Each wait advances time by the given seconds; the assertions after each wait show which
        // image or element is current at that point, and the final Cancel skips the rest of the
        // sequence straight to the intro movie.
        string output = Play.Run("wait 4.7\nwait 0.4\nwait 2.2\npress Cancel\n");
        Assert.Contains("ImageScreen/Image: RawImage Disclaimer", Play.After(output, "wait 4.7"));
        Assert.Contains("element: NvidiaIntro", Play.After(output, "wait 0.4"));
        Assert.Contains("ImageScreen/Image: RawImage Warning", Play.After(output, "wait 2.2"));
        Assert.Contains("element: IntroMovie", Play.After(output, "press Cancel"));
    }

    [Fact]
    public void MoviesPlayToTheirEndOrUntilCancel()
    {
        // Movies and their sound stop when the length taken from the WAV header has passed in
        // unscaled time, or on Cancel, so the wait values here are set against those clip lengths;
        // lengthening a clip moves which step the screen changes at.
        string output = Play.Run("press Cancel\nwait 1.5\nwait 0.5\npress Cancel\npress Cancel\nclick Credits\nwait 2.8\nwait 0.3\n");
        Assert.Contains("MoviePlayer/MoviePlayer: AudioSource Nvidia1 playing at volume 1", Play.After(output, "wait 1.5"));
        Assert.Contains("element: WarningImage", Play.After(output, "wait 0.5"));
        Assert.Contains("element: MainMenu", Play.After(output, "press Cancel"));
        Assert.Contains("element: CreditsMovie", Play.After(output, "wait 2.8"));
        Assert.Contains("element: MainMenu", Play.After(output, "wait 0.3"));
    }

    [Fact]
    public void MainMenuButtonsLeadOnAndQuit()
    {
        string output = Play.Run(Play.ToMenu + "point NewGame enter\npoint NewGame exit\nclick Options\nclick Exit\nclick Credits\npress Cancel\nclick Quit\n");
        // The menu music is checked after returning from the credits, showing it plays again on
        // coming back.
        Assert.Contains("MainMenu/Main Camera: AudioSource MainMenu playing at volume 1", Play.After(output, "press Cancel"));
        // Hover turns the label to Color.red, RGBA(1, 0, 0, 1), and leaving restores Color.white;
        // the hover sound plays on enter.
        Assert.Contains("NewGameLabel: Text \"NewGame\" RGBA(1.000, 0.000, 0.000, 1.000)", Play.After(output, "point NewGame enter"));
        Assert.Contains("NewGame: AudioSource Hover playing", Play.After(output, "point NewGame enter"));
        Assert.Contains("NewGameLabel: Text \"NewGame\" RGBA(1.000, 1.000, 1.000, 1.000)", Play.After(output, "point NewGame exit"));
        Assert.Contains("element: Options | scenes: MainMenu, Options", Play.After(output, "click Options"));
        // The trailing " |" after the scene list makes the match fail if any other scene, such as
        // Options, is still loaded.
        Assert.Contains("element: MainMenu | scenes: MainMenu |", Play.After(output, "click Exit"));
        Assert.Contains("element: CreditsMovie", Play.After(output, "click Credits"));
        // The quit message must be the very last output, so nothing may run or print after Quit.
        Assert.EndsWith("The game quit.\n", output);

        output = Play.Run(Play.ToMenu + "click NewGame\n");
        Assert.Contains("LOADED LOADING SCREEN", output);
        // NewGame passes through the loading screen and ends with Ingame as the only scene, since
        // a single-mode load unloads every scene before it.
        Assert.Contains("element: Ingame | scenes: Ingame | cursor: hidden", output);
    }

    [Fact]
    public void OptionsAreSavedAndReadAtTheNextStart()
    {
        // A fresh temporary folder is shared by both runs so the second run reads the options the
        // first one saved, and no earlier save can leak in.
        string folder = System.IO.Directory.CreateTempSubdirectory("play").FullName;
        string output = Play.Run(Play.ToMenu + "click Options\nset Music 0.5\nset SFX 0.25\nclick Apply\nclick Exit\n", folder);
        string options = Play.After(output, "click Options");
        // Dropdowns print their chosen option followed by all options in brackets, separated by "
        // | ".
        Assert.Contains("Resolution: Dropdown 1920 x 1080 @ 60 Hz of [1280 x 720 @ 60 Hz | 1920 x 1080 @ 60 Hz]", options);
        Assert.Contains("Quality: Dropdown High of [Low | Medium | High]", options);
        Assert.Contains("Fullscreen: Toggle True", options);
        Assert.Contains("Music: Slider 1", options);
        Assert.Contains("element: MainMenu", Play.After(output, "click Exit"));

        // Only the saved values are checked here: music volume 0.5 must reach both the menu music
        // and its slider, and SFX 0.25 its slider.
        output = Play.Run(Play.ToMenu + "click Options\n", folder);
        Assert.Contains("AudioSource MainMenu playing at volume 0.5", output);
        Assert.Contains("Music: Slider 0.5", output);
        Assert.Contains("SFX: Slider 0.25", output);
    }

    [Fact]
    public void GameplaySceneOpensTheInventoryAndPausesUnderIt()
    {
        string output = Play.Run(Play.ToRoom + "press Inventory\nclick Exit\n");
        Assert.Contains("Current Tier: 0 (Arrival)", output);
        Assert.Contains("Ingame/Main Camera: AudioSource Ingame playing at volume 1", output);
        string inventory = Play.After(output, "press Inventory");
        Assert.Contains("PAUSE INGAME", inventory);
        // Inventory is loaded over Ingame, so both are listed and Ingame stays the active scene
        // while it is paused.
        Assert.Contains("element: Inventory_Main | scenes: Ingame, Inventory", inventory);
        Assert.Contains("RESUME INGAME", Play.After(output, "click Exit"));
        Assert.Contains("element: Ingame | scenes: Ingame |", Play.After(output, "click Exit"));
    }

    [Fact]
    public void PauseMenuResumesOrExitsToTheMenu()
    {
        string output = Play.Run(Play.ToRoom + "press Cancel\nclick Resume\npress Cancel\nclick Exit\n");
        Assert.Contains("element: PauseMenu | scenes: Ingame, PauseMenu", Play.After(output, "press Cancel"));
        Assert.Contains("element: Ingame | scenes: Ingame |", Play.After(output, "click Resume"));
        Assert.Contains("element: MainMenu | scenes: MainMenu |", Play.After(output, "click Exit"));
    }

    [Fact]
    public void DoorsAreLockedUntilTheKeyAndLeadOn()
    {
        string output = Play.Run(Walkthrough);
        // The player line right after the first NewGame shows the start position, and the one
        // after HELL!! shows the spot the player is moved to.
        Assert.Contains("Player at (0.0, 0.0, 0.0)", Play.LineAfter(output, "> click NewGame", "  Ingame/Player:"));
        Assert.Contains("IngameText: Text \"The door is locked.\"", output);
        Assert.Contains("Player at (20.0, 0.0, 0.0)", Play.LineAfter(output, "HELL!!", "  Ingame/Player:"));
        // Only the prefix "-0." is matched, so any alpha printed with a leading -0. passes.
        Assert.Contains("Fade: RawImage none RGBA(0.000, 0.000, 0.000, -0.", Play.LineAfter(output, "HELL!!", "  Ingame/Fade:"));
        Assert.Contains("IngameText: Text \"The key turns in the lock.\"", Play.LineAfter(output, "KEY!!\n", "  Ingame/IngameText: Text \"The"));
        Assert.Contains("Category: Text \"Key\"", Play.After(output, "press Inventory"));
        // After using the key it is still listed under the Key category, but its name no longer
        // appears in the inventory.
        Assert.DoesNotContain("Rusty key", Play.After(output, "press Inventory"));
        Assert.Contains("Current Tier: 4", output);
        Assert.Contains("element: Ingame | scenes: Room2", output);
    }

    [Fact]
    public void PickupsGoToTheInventoryOrOpenTheNote()
    {
        string output = Play.Run(Play.ToRoom + "enter PickupeableWeapon\npress Action\npress Action\n"
            + "enter PickupeableNote\npress Action\nclick Exit\n" + Play.Reload + "press Inventory\nclick CategoryRight\nclick CategoryRight\nclick CategoryRight\n");
        // Color.green is RGBA(0, 1, 0, 1), the colour used for a successful pickup message.
        Assert.Contains("IngameText: Text \"You have the Revolver.\" RGBA(0.000, 1.000, 0.000, 1.000)", output);
        // The object listing printed after the next step must no longer contain the picked-up
        // weapon.
        Assert.DoesNotContain("PickupeableWeapon", Play.LineAfter(output, "> enter PickupeableNote", "  Ingame objects:"));
        Assert.Contains("NoteTitle: Text \"Diary\"", output);
        Assert.Contains("Current Tier: 1", output);
        // The weapon must stay gone after the reload, so the pickup has to survive it.
        Assert.DoesNotContain("PickupeableWeapon", Play.LineAfter(output, "Current Tier: 1", "  Ingame objects:"));
        Assert.Contains("Description: Text \"Revolver\"", Play.After(output, "click CategoryRight"));
    }

    [Fact]
    public void InspectionSpotsShowTheirTextsAndRaiseTheTier()
    {
        string output = Play.Run(Play.ToRoom + "enter InspectionArea\npress Action\npress Action\npress Action\nleave InspectionArea\n" + Play.Reload);
        Assert.Contains("IngameText: Text \"An old desk, covered in dust.\"", output);
        Assert.Contains("IngameText: Text \"Something scratches inside the wall.\"", output);
        // Leaving the spot clears the in-game text to an empty string.
        Assert.Contains("IngameText: Text \"\"", Play.After(output, "leave InspectionArea"));
        Assert.Contains("Current Tier: 1", output);
    }

    [Fact]
    public void RoomOneIsSetUpForEachTierAndRoomTwoEndsTheGame()
    {
        string output = Play.Run(Walkthrough);
        // The listing after the tier 0 start lacks the key and the second inspection spot; they
        // appear only at later tiers.
        string tier0 = Play.LineAfter(output, "Current Tier: 0", "  Ingame objects:");
        Assert.DoesNotContain("PickupeableKey", tier0);
        Assert.DoesNotContain("InspectionArea2", tier0);
        string tier1 = Play.LineAfter(output, "HELL!!", "  Ingame objects:");
        Assert.DoesNotContain("PoleLight", tier1);
        Assert.Contains("InspectionArea2", tier1);
        // A renderer under the object whose name starts with 25_ is shown once the tier changes at
        // HELL!!.
        Assert.Contains("Renderer shown", Play.LineAfter(output, "HELL!!", "  Ingame/25_"));
        Assert.Contains("PickupeableKey", Play.LineAfter(output, "RABBIT!!", "  Ingame objects:"));
        Assert.DoesNotContain("PickupeableHealth", Play.LineAfter(output, "KEY!!", "  Ingame objects:"));
        Assert.Contains("PickupeableKey", Play.LineAfter(output, "END!!", "  Ingame objects:"));
        Assert.Contains("element: CreditsMovie", Play.After(output, "wait 1"));
        Assert.Contains("element: MainMenu", Play.After(output, "wait 3"));
        Assert.Contains("Current Tier: 0", Play.After(output, "click NewGame"));
    }

    [Fact]
    public void InventoryScreenBrowsesCategoriesAndItems()
    {
        // Ammo is picked up twice with a reload between, which puts Bullets in two slots; then the
        // inventory is browsed across categories and a command is tried.
        string output = Play.Run(Play.ToRoom + "enter PickupeableAmmo\npress Action\npress Action\n" + Play.Reload
            + "enter PickupeableAmmo\npress Action\npress Action\npress Inventory\nclick CategoryLeft\nclick CategoryRight\nclick Option\nclick Exit\n"
            + "click CategoryRight\nclick ItemRight\nclick ItemLeft\nclick Command0\n");
        string opened = Play.After(output, "press Inventory");
        Assert.Contains("Status: RawImage Eileen RGBA(0.000, 1.000, 0.000, 1.000)", opened);
        Assert.Contains("Equipment: RawImage none RGBA(0.000, 0.000, 0.000, 1.000)", opened);
        Assert.Contains("Category: Text \"Key\"", opened);
        Assert.DoesNotContain("Command0", opened);
        Assert.Contains("Category: Text \"Map\"", Play.After(output, "click CategoryLeft"));
        Assert.Contains("element: Inventory_Main | scenes: Ingame, Inventory |", Play.After(output, "click Exit"));
        string first = Play.After(output, "click CategoryRight");
        Assert.Contains("Category: Text \"Ammunition\"", first);
        // The two Bullets slots differ only in alpha, 1.0 and 0.8, and stepping ItemRight moves
        // them along: Slot1 takes the 0.8 image and Slot3 empties.
        Assert.Contains("Slot2: RawImage Bullets RGBA(1.000, 1.000, 1.000, 1.000)", first);
        Assert.Contains("Slot3: RawImage Bullets RGBA(1.000, 1.000, 1.000, 0.800)", first);
        Assert.Contains("Slot1: RawImage none", first);
        Assert.Contains("Command0Label: Text \"Reload\"", first);
        Assert.Contains("Command1Label: Text \"Inspect\"", first);
        // Ammunition offers exactly two commands, Reload and Inspect, so no third command button
        // appears.
        Assert.DoesNotContain("Command2", first);
        string second = Play.After(output, "click ItemRight");
        Assert.Contains("Slot1: RawImage Bullets RGBA(1.000, 1.000, 1.000, 0.800)", second);
        Assert.Contains("Slot3: RawImage none", second);
        Assert.Contains("Slot3: RawImage Bullets", Play.After(output, "click ItemLeft"));
        Assert.Contains("ActionText: Text \"Can't reload\"", Play.After(output, "click Command0"));
    }

    [Fact]
    public void ItemCommandsAreRefusedDoneOrOpenTheViewer()
    {
        string output = Play.Run(Play.ToRoom + "enter PickupeableWeapon\npress Action\npress Action\nenter PickupeableAmmo\npress Action\npress Action\n"
            + "enter PickupeableObject\npress Action\npress Action\nenter PickupeableMap\npress Action\npress Action\n" + Play.Reload
            + "enter InspectionArea2\npress Action\npress Action\npress Action\nleave InspectionArea2\n" + Play.Reload
            + "enter PickupeableKey\npress Action\npress Action\nenter PickupeableHealth\npress Action\npress Action\npress Inventory\n"
            + "click Command0\nclick Command1\nclick Exit\nclick CategoryRight\nclick Command0\nclick Command1\nclick Exit\nclick CategoryRight\nclick Command0\nclick Command1\nclick Exit\n"
            + "click CategoryRight\nclick Command1\nclick Command0\nclick Command2\nclick Exit\nclick CategoryRight\nclick Command0\nclick Command1\nclick Exit\n"
            + "click CategoryRight\nclick CategoryRight\nclick Command0\n");
        // Splitting on the echoed "> click " prompt gives one piece per click, each holding the
        // output that follows that click; piece 0 is everything before the first click. The
        // indices count every click, including any issued by Play.ToRoom, so adding or removing a
        // click anywhere before shifts all later indices.
        string[] steps = output.Split("> click ");
        Assert.Contains("ActionText: Text \"Can't use here\"", steps[2]);
        Assert.Contains("ItemTitle: Text \"Rusty key\"", steps[3]);
        Assert.Contains("ActionText: Text \"Can't reload\"", steps[6]);
        Assert.Contains("ItemTitle: Text \"Bullets\"", steps[7]);
        Assert.Contains("ActionText: Text \"Can't use\"", steps[10]);
        Assert.Contains("ItemTitle: Text \"Music box\"", steps[11]);
        Assert.Contains("Category: Text \"Gun\"", steps[13]);
        Assert.Contains("ActionText: Text \"Can't reload\"", steps[14]);
        Assert.Contains("Equipment: RawImage Revolver RGBA(1.000, 1.000, 1.000, 1.000)", steps[18]);
        Assert.Contains("ItemTitle: Text \"Revolver\"", steps[16]);
        Assert.Contains("ActionText: Text \"Health is full\"", steps[19]);
        Assert.Contains("ItemTitle: Text \"First aid kit\"", steps[20]);
        // The map's first command prints this call line and leaves the Map category shown rather
        // than opening a viewer.
        Assert.Contains("<MapItem> ExecuteCommand(0)", steps[24]);
        Assert.Contains("Category: Text \"Map\"", steps[24]);
    }

    [Fact]
    public void ItemViewerTurnsACopyOfTheModelUntilExit()
    {
        string output = Play.Run(Play.ToRoom + "enter PickupeableObject\npress Action\npress Action\npress Inventory\n"
            + "click CategoryRight\nclick CategoryRight\nclick Command1\nwait 1\nclick Exit\n");
        string viewer = Play.After(output, "click Command1");
        Assert.Contains("element: ItemViewer | scenes: Ingame, Inventory, ItemViewer", viewer);
        Assert.Contains("ItemTitle: Text \"Music box\"", viewer);
        Assert.Contains("ItemDescription: Text \"A music box from the house.\"", viewer);
        // The model copy is listed under Ingame because Instantiate attaches copies to the active
        // scene, and additive loads of Inventory and ItemViewer leave Ingame active.
        Assert.Contains("Ingame/Music box model: turned (0.0, 1.2, 0.0)", viewer);
        // The two asserted angles differ by 15 about the y axis over the one-second wait, as
        // Transform.Rotate adds axis times angle to the Euler angles.
        Assert.Contains("Ingame/Music box model: turned (0.0, 16.2, 0.0)", Play.After(output, "wait 1"));
        Assert.Contains("element: Inventory_Main", Play.After(output, "click Exit"));
        // After Exit the copy must be destroyed, so it disappears from the output.
        Assert.DoesNotContain("Music box model", Play.After(output, "click Exit"));
    }

    [Fact]
    public void NotesListShowsCollectedNotesOrTheMessage()
    {
        string output = Play.Run(Play.ToRoom + "press Inventory\nclick Notes\nclick Exit\nclick Exit\nenter PickupeableNote\npress Action\nclick Exit\n"
            + "press Inventory\nclick Notes\nclick 2\nclick Exit\nclick Exit\n");
        string[] steps = output.Split("> click ");
        // With no notes collected the list shows only the message; once the diary is picked up the
        // message is gone and a button labelled with its title is shown.
        Assert.Contains("NotesList/NoNotesMessage: Text \"You have not found any notes yet.\"", steps[2]);
        Assert.Contains("element: Inventory_Main", steps[3]);
        Assert.Contains("NotesList/NoteButtonLabel: Text \"Diary\"", steps[6]);
        Assert.DoesNotContain("NoNotesMessage", steps[6]);
        Assert.Contains("NoteViewer/NoteTitle: Text \"Diary\"", steps[7]);
        Assert.Contains("element: NotesList", steps[8]);
        Assert.Contains("element: Inventory_Main", steps[9]);
    }

    [Fact]
    public void NoteViewerPagesThroughTheNote()
    {
        string output = Play.Run(Play.ToRoom + "enter PickupeableNote\npress Action\nclick PageDown\nclick PageDown\nclick PageUp\nclick Exit\n");
        string first = Play.After(output, "press Action");
        Assert.Contains("NoteViewer/PageText: Text \"Day one. The house is quiet.\"", first);
        // The first page has no PageUp button, and the last page has no PageDown.
        Assert.DoesNotContain("PageUp", first);
        string[] steps = output.Split("> click ");
        Assert.Contains("PageText: Text \"Day two. Something moves behind the walls.\"", steps[2]);
        Assert.Contains("PageUp", steps[2]);
        Assert.Contains("PageText: Text \"Day three. The rabbit is watching me.\"", steps[3]);
        // The first line of this piece is the echoed "PageDown" of the click itself, so it is cut
        // off before checking that the button is gone.
        Assert.DoesNotContain("PageDown", steps[3].Substring(steps[3].IndexOf('\n')));
        Assert.Contains("PageText: Text \"Day two.", steps[4]);
        Assert.Contains("element: Ingame | scenes: Ingame |", steps[5]);
    }

    [Fact]
    public void MapViewerReturnsToTheInventory()
    {
        string output = Play.Run(Play.ToRoom + "press Inventory\nclick Map\nclick Exit\n");
        Assert.Contains("element: MapViewer | scenes: Ingame, Inventory, MapViewer", Play.After(output, "click Map"));
        Assert.Contains("element: Inventory_Main | scenes: Ingame, Inventory |", Play.After(output, "click Exit"));
    }

    [Fact]
    public void VirtualButtonsPressLikeTheirButtons()
    {
        string output = Play.Run(Play.ToRoom + "enter PickupeableWeapon\npoint VirtualAction down\npoint VirtualAction up\nclick VirtualAction\n");
        // The virtual controls are absent from the object listing at Room1's start, yet pointer
        // and click commands on VirtualAction still act.
        Assert.DoesNotContain("VirtualInputController", Play.LineAfter(output, "Starting Room1", "  Ingame objects:"));
        Assert.DoesNotContain("You have the Revolver.", Play.After(output, "point VirtualAction down"));
        // Pressing down alone picks nothing up; the pickup happens on release, like a button
        // press.
        Assert.Contains("IngameText: Text \"You have the Revolver.\"", Play.After(output, "point VirtualAction up"));
        Assert.DoesNotContain("PickupeableWeapon", Play.LineAfter(output, "> click VirtualAction", "  Ingame objects:"));
    }

    [Fact]
    public void WorkflowLoadsOverlaysOverTheSceneAndReturnsToIt()
    {
        string output = Play.Run(Play.ToRoom + "press Inventory\nclick CategoryRight\nclick Option\nclick Exit\n");
        Assert.True(output.IndexOf("LOADED LOADING SCREEN") < output.IndexOf("Starting Room1"));
        string options = Play.After(output, "click Option");
        Assert.Contains("PAUSE INGAME", options);
        // The options screen reached from the inventory loads over both Ingame and Inventory,
        // pauses the game and shows the cursor.
        Assert.Contains("element: Options | scenes: Ingame, Inventory, Options | cursor: visible", options);
        string back = Play.After(output, "click Exit");
        Assert.Contains("element: Inventory_Main | scenes: Ingame, Inventory |", back);
        // Returning to the inventory keeps the category chosen before opening Options.
        Assert.Contains("Category: Text \"Ammunition\"", back);
    }
}
