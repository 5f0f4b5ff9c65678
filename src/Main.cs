/*
 * Sets the game up once at startup: hides the cursor, loads tier, note and preference data, and
 * creates the character stats. It then registers every named workflow element with its type string
 * and parameters, and calls Root.Workflow.Start last. Other screens read these parameters back
 * through GetCurrentWorkflowElement, so keys such as NextElement, UseCursor and MovieName must
 * match across files. A failed tier or note load is only logged, and startup continues either way.
 */
using UnityEngine;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;

public class Main : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
		Cursor.visible = false;

		// Tiers load from the Tiers/Tiers resource path with ';' as the separator; a false result
		// is only logged.
		if (Root.Tiers.Load ("Tiers/Tiers", ';')) {
			Debug.Log ("Loaded tiers");
		} else {
			Debug.Log ("Error loading tiers");
		}

		if (Root.Notes.Load ("Notes/Notes")) {
			Debug.Log ("Loaded notes");
		} else {
			Debug.Log ("Error loading notes");
		}

		// Preferences load before the workflow starts, because screens such as MainMenu and
		// Options read MusicVolume and SFXVolume from them in their own Start.
		Root.Preferences.Load ();

		// A fresh stats object is installed first, and the next lines set its name, life, maximum
		// life and photo texture through GetCharacterStats; life starts equal to its maximum, 100.
		Root.Inventory.SetCharacterStats (new CharacterStats ());
		Root.Inventory.GetCharacterStats ().Name = "Eileen";
		Root.Inventory.GetCharacterStats ().Life = 100.0f;
		Root.Inventory.GetCharacterStats ().MaxLife = 100.0f;
		Root.Inventory.GetCharacterStats ().Photo = Resources.Load<Texture2D> ("Textures/Eileen");

		// AddWorkflowElement returns the new element, which is passed straight on as the loading
		// screen element; Ingame is the only element here with ShowLoadingScreen set to true.
		Root.Workflow.SetLoadScreenElement (Root.Workflow.AddWorkflowElement ("LoadingScreen", "LoadingScreen"));


		// CONFIG INTRO
		Root.Workflow.AddWorkflowElement ("IntroImage", "ImageScreen");
		// The NextElement values below link IntroImage through two movie players and WarningImage
		// to MainMenu.
		Root.Workflow.SetRootWorkflowElement (Root.Workflow.GetWorkflowElement ("IntroImage"));
		Root.Workflow.GetWorkflowElement ("IntroImage").SetParameter ("ImageName", "Disclaimer");
		// Both image screens use the same ShowTime of 5000.0f and set UseCursor to false.
		Root.Workflow.GetWorkflowElement ("IntroImage").SetParameter ("ShowTime", 5000.0f);
		Root.Workflow.GetWorkflowElement ("IntroImage").SetParameter ("UseCursor", false);
		Root.Workflow.GetWorkflowElement ("IntroImage").SetParameter ("NextElement", "NvidiaIntro");

		Root.Workflow.AddWorkflowElement ("NvidiaIntro", "MoviePlayer");
		Root.Workflow.GetWorkflowElement ("NvidiaIntro").SetParameter ("MovieName", "Nvidia1");
		Root.Workflow.GetWorkflowElement ("NvidiaIntro").SetParameter ("UseCursor", false);
		Root.Workflow.GetWorkflowElement ("NvidiaIntro").SetParameter ("NextElement", "WarningImage");

		Root.Workflow.AddWorkflowElement ("WarningImage", "ImageScreen");
		Root.Workflow.GetWorkflowElement ("WarningImage").SetParameter ("ImageName", "Warning");
		Root.Workflow.GetWorkflowElement ("WarningImage").SetParameter ("UseCursor", false);
		Root.Workflow.GetWorkflowElement ("WarningImage").SetParameter ("ShowTime", 5000.0f);
		Root.Workflow.GetWorkflowElement ("WarningImage").SetParameter ("NextElement", "IntroMovie");
		Root.Workflow.AddWorkflowElement ("IntroMovie", "MoviePlayer");
		Root.Workflow.GetWorkflowElement ("IntroMovie").SetParameter ("MovieName", "Intro");
		Root.Workflow.GetWorkflowElement ("IntroMovie").SetParameter ("UseCursor", false);
		Root.Workflow.GetWorkflowElement ("IntroMovie").SetParameter ("NextElement", "MainMenu");

		// CreditsMovie sits outside the intro chain; MainMenu's Credits button reaches it, and its
		// NextElement leads back to MainMenu.
		Root.Workflow.AddWorkflowElement ("CreditsMovie", "MoviePlayer");
		Root.Workflow.GetWorkflowElement ("CreditsMovie").SetParameter ("MovieName", "Credits");
		Root.Workflow.GetWorkflowElement ("CreditsMovie").SetParameter ("UseCursor", false);
		Root.Workflow.GetWorkflowElement ("CreditsMovie").SetParameter ("NextElement", "MainMenu");

		// MAINMENU
		Root.Workflow.AddWorkflowElement ("MainMenu", "MainMenu");
		Root.Workflow.GetWorkflowElement ("MainMenu").SetParameter ("AudioName", "MainMenu");
		Root.Workflow.GetWorkflowElement ("MainMenu").SetParameter ("UseCursor", true);
		// MainMenu's button handlers overwrite this NextElement at click time, so this is only the
		// starting value.
		Root.Workflow.GetWorkflowElement ("MainMenu").SetParameter ("NextElement", "Ingame");

		// INGAME
		Root.Workflow.AddWorkflowElement ("Ingame", "Ingame");
		Root.Workflow.GetWorkflowElement ("Ingame").SetParameter ("BackgroundMusicName", "Ingame");
		Root.Workflow.GetWorkflowElement ("Ingame").SetParameter ("UseCursor", false);
		// Ingame gets an empty NextElement, the same value MainMenu sets for Quit.
		Root.Workflow.GetWorkflowElement ("Ingame").SetParameter ("NextElement", string.Empty);
		Root.Workflow.GetWorkflowElement ("Ingame").SetParameter ("ShowLoadingScreen", true);

		// INVENTORY
		Root.Workflow.AddWorkflowElement ("Inventory_Main", "Inventory");
		Root.Workflow.GetWorkflowElement ("Inventory_Main").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("Inventory_Main").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("Inventory_Main").PauseGameOnStart = true;

		// NOTES LIST
		Root.Workflow.AddWorkflowElement ("NotesList", "NotesList");
		Root.Workflow.GetWorkflowElement ("NotesList").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("NotesList").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("NotesList").PauseGameOnStart = true;

		// NOTE VIEWER
		Root.Workflow.AddWorkflowElement ("NoteViewer", "NoteViewer");
		Root.Workflow.GetWorkflowElement ("NoteViewer").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("NoteViewer").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("NoteViewer").PauseGameOnStart = true;

		// OPTIONS
		Root.Workflow.AddWorkflowElement ("Options", "Options");
		Root.Workflow.GetWorkflowElement ("Options").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("Options").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("Options").PauseGameOnStart = true;

		// MAP VIEWER
		Root.Workflow.AddWorkflowElement ("MapViewer", "MapViewer");
		Root.Workflow.GetWorkflowElement ("MapViewer").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("MapViewer").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("MapViewer").PauseGameOnStart = true;

		// PAUSE MENU
		Root.Workflow.AddWorkflowElement ("PauseMenu", "PauseMenu");
		Root.Workflow.GetWorkflowElement ("PauseMenu").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("PauseMenu").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("PauseMenu").PauseGameOnStart = true;

		// ITEM VIEWER
		Root.Workflow.AddWorkflowElement ("ItemViewer", "ItemViewer");
		Root.Workflow.GetWorkflowElement ("ItemViewer").SetParameter ("UseCursor", true);
		Root.Workflow.GetWorkflowElement ("ItemViewer").AdditiveLoad = true;
		Root.Workflow.GetWorkflowElement ("ItemViewer").PauseGameOnStart = true;

		// Start is called only after every element above has been registered and configured.
		Root.Workflow.Start ();
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
}
