using UnityEngine;
using Rentavia.GameSystem.Core;
using UnityEngine.UI;

public class MoviePlayer : MonoBehaviour
{
	public RawImage Image;
	public MovieTexture player = null;
	public string MovieName = string.Empty;

	// Use this for initialization
	private void Start ()
	{
		GetComponent<AudioSource> ().volume = Root.Preferences.GetParameterValue<float> ("MusicVolume", 1.0f);

		// Without an Image assigned, nothing is loaded and Start does not end the element.
		if (!Image) {
			return;
		}

		// The element's MovieName parameter overrides the field's value.
		MovieName = Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("MovieName", this.MovieName);

		player = Resources.Load<MovieTexture> ("Movies/" + this.MovieName);

		Image.texture = this.player;

		if (!player) {
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			return;
		}

		this.GetComponent<AudioSource> ().clip = player.audioClip;

		player.Stop ();
		player.Play ();
		GetComponent<AudioSource> ().Play ();
	}

	private void Update ()
	{
		// The movie is skipped with Cancel or ends once it stops playing; with no movie loaded only Cancel ends it.
		if (Root.Input.GetButtonUp ("Cancel") || (player && !player.isPlaying)) {
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
		}
	}
	
}
