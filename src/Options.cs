/*
 * Settings overlay. Start fills the resolution and quality dropdowns from the platform lists,
 * selects the current values, and sets the sliders from stored volumes. Apply writes the chosen
 * values into Root.Preferences and saves them. Exit returns to ElementFrom without saving.
 */
using UnityEngine;
using UnityEngine.UI;
using Rentavia.GameSystem.Core;

public class Options : MonoBehaviour
{
	public Dropdown ResolutionDropdown;
	public Toggle FullscreenToggle;
	public Dropdown QualityDropdown;
	public Slider MusicSlider;
	public Slider SFXSlider;

	void Start ()
	{
		ResolutionDropdown.ClearOptions ();
		var options = new System.Collections.Generic.List<string> ();
		var qualityOptions = new System.Collections.Generic.List<string> ();
		foreach (var res in Screen.resolutions) {
			Debug.Log ("RES " + res.ToString ());
			options.Add (string.Format ("{0} x {1} @ {2} Hz", res.width, res.height, res.refreshRate));
		}
		ResolutionDropdown.AddOptions (options);
		// The current resolution is found by formatting it the same way as the options; IndexOf
		// yields -1 when no listed entry matches.
		ResolutionDropdown.value = options.IndexOf (string.Format ("{0} x {1} @ {2} Hz", Screen.currentResolution.width, Screen.currentResolution.height, Screen.currentResolution.refreshRate));
		FullscreenToggle.isOn = Screen.fullScreen;

		QualityDropdown.ClearOptions ();
		foreach (var qualLevel in QualitySettings.names) {
			qualityOptions.Add (qualLevel);
		}
		QualityDropdown.AddOptions (qualityOptions);
		// The options were added in the order of QualitySettings.names, so the quality level is
		// also the dropdown index; level 2 selects the third name.
		QualityDropdown.value = QualitySettings.GetQualityLevel ();

		MusicSlider.value = Root.Preferences.GetParameterValue<float> ("MusicVolume", 1.0f);
		SFXSlider.value = Root.Preferences.GetParameterValue<float> ("SFXVolume", 1.0f);
	}

	void Update ()
	{
	}

	public void OnExitClicked ()
	{
		Debug.Log ("Element From: " + Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("ElementFrom", "FUCK"));
		Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("ElementFrom", string.Empty));
		Root.Workflow.GetCurrentWorkflowElement ().End (false);
	}

	public void OnApplyClicked ()
	{
		// The dropdown index maps back to Screen.resolutions because Start built the options from
		// that array in the same order.
		Resolution resolution = Screen.resolutions [ResolutionDropdown.value];
		Root.Preferences.SetParameter ("Screenmanager Resolution Width", resolution.width);
		Root.Preferences.SetParameter ("Screenmanager Resolution Height", resolution.height);
		Root.Preferences.SetParameter ("UnityGraphicsQuality", QualityDropdown.value);
		// Fullscreen is stored as an integer, 1 for on and 0 for off.
		Root.Preferences.SetParameter ("Screenmanager Is Fullscreen mode", FullscreenToggle.isOn ? 1 : 0);
		Root.Preferences.SetParameter ("MusicVolume", MusicSlider.value);
		Root.Preferences.SetParameter ("SFXVolume", SFXSlider.value);
		Root.Preferences.Save ();
	}
}
