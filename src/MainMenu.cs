/*
 * Main menu screen: Start sets the music volume from preferences, wires each configured button to
 * a handler that works by name, and plays the clip named by the current element's AudioName. Each
 * handler sets NextElement on the current workflow element and then ends it; a name that matches
 * no case does nothing.
 */
using UnityEngine;
using Rentavia.GameSystem.Core;

public class MainMenu : MonoBehaviour
{
	public UnityEngine.AudioClip Audio = null;
	public MainMenuButton[] Buttons;
	private string AudioName = string.Empty;

	// Use this for initialization
	private void Start ()
	{
		GetComponent<AudioSource> ().volume = Root.Preferences.GetParameterValue<float> ("MusicVolume", 1.0f);

		AudioName = Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("AudioName", AudioName);

		for (int i = 0; i < Buttons.Length; i++) {
			// A per-iteration copy is captured because every lambda would otherwise share the
			// single loop variable, which equals Buttons.Length once the loop ends.
			var local_i = i;
			Buttons [i].Button.onClick.AddListener (() => {
				OnButtonClicked (Buttons [local_i]);
			});
		}

		// If AudioName names no clip, Load returns null and the check below skips Play.
		this.Audio = Resources.Load<AudioClip> ("Audios/" + AudioName);
		GetComponent<Camera> ().GetComponent<AudioSource> ().clip = this.Audio;

		if (this.Audio) {
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}

	public void OnButtonClicked (MainMenuButton menuButton)
	{
		switch (menuButton.Name) {
		case "NewGame":
			// New game points the Ingame element at the Ingame scene and resets the tier index to
			// 0 before leaving.
			Root.Workflow.GetWorkflowElement ("Ingame").SceneUsed = "Ingame";
			Root.Tiers.SetCurrentTier (0);
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "Ingame");
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			break;
		case "Options":
			// Options is told which element to return to; its OnExitClicked copies ElementFrom
			// into NextElement.
			Root.Workflow.GetWorkflowElement ("Options").SetParameter ("ElementFrom", Root.Workflow.GetCurrentWorkflowElement ().Name);
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "Options");
			Root.Workflow.GetCurrentWorkflowElement ().End (true);
			break;

		case "Credits":
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "CreditsMovie");
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			break;
		case "Quit":
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", string.Empty);
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			break;
		}
	}
}
