/*
 * Plays the room's background music and, while the game is not paused, turns the Inventory or
 * Cancel button into a move to the inventory or pause menu. It does this by setting NextElement
 * and ending the current workflow element with true. Pickupeable reads Player and IngameText from
 * this component on the main camera. The IPausable callbacks only log.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Game;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Ingame : MonoBehaviour, IPausable
{
    public AudioClip BackgroundMusic;

    /// <summary>
    /// Resolved under Audios/ in Resources; the workflow element's BackgroundMusicName parameter
    /// overrides the inspector value.
    /// </summary>
    public string BackgroundMusicName = string.Empty;
    public Text IngameText;
    public GameObject Player;

    void Start()
    {
        GetComponent<AudioSource>().volume = Root.Preferences.GetParameterValue<float>("MusicVolume", 1.0f);
        Debug.Log("Current Tier: " + Root.Tiers.GetCurrentTier());
        BackgroundMusicName = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<string>("BackgroundMusicName", BackgroundMusicName);

        BackgroundMusic = Resources.Load<AudioClip>("Audios/" + BackgroundMusicName);

        GetComponent<AudioSource>().clip = BackgroundMusic;

        // If no clip is found under that name, the source stays silent.
        if (BackgroundMusic)
            GetComponent<AudioSource>().Play();

    }

    // Update is called once per frame
    void Update()
    {
        //If paused, don't continue
        if (Root.GameController.GetCurrentState() == GameState.Paused) return;

        // The overlays open above the room, which stays loaded under them.
        if (Root.Input.GetButtonUp("Inventory"))
        {
            // Inventory is tested first, so if both buttons are released in the same frame, only
            // the inventory opens.
            Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "Inventory_Main");
            Root.Workflow.GetCurrentWorkflowElement().End(true);
        }
        else if (Root.Input.GetButtonUp("Cancel"))
        {
            Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "PauseMenu");
            Root.Workflow.GetCurrentWorkflowElement().End(true);
        }
    }
    public void OnPause()
    {
        Debug.Log("PAUSE INGAME");
        
    }

    public void OnResume()
    {
        Debug.Log("RESUME INGAME");
    }
}
