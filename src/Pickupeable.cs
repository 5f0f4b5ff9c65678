/*
 * Handles a pickup in the world while the player is inside its trigger. A non-note item takes two
 * Action presses: the first disables the player's CharacterController and shows a message, and the
 * second re-enables it, may advance the tier, adds the item and hides the object. A note is added
 * at once and opens NoteViewer. Start hides non-note pickups whose GoToTier has already been
 * reached.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Game;
using Rentavia.GameSystem.Inventory;
using System;
using UnityEngine;

public class Pickupeable : MonoBehaviour,IPausable
{
    public Item UsedItem;
    public AudioClip PickupItemAudio;

    /// <summary>
    /// This is set and cleared by a Player-tagged collider entering and leaving the trigger.
    /// </summary>
    private bool focus;
    /// <summary>
    /// -1 means no tier link. Otherwise, Start hides the pickup once the current tier index is at
    /// or past this value, and picking it up raises the tier to it.
    /// </summary>
    public int GoToTier = -1;

    private void Start()
    {
        GetComponent<AudioSource>().volume = Root.Preferences.GetParameterValue<float>("SFXVolume", 1.0f);
        // For example, with GoToTier 2 and tier index 3, the pickup is hidden on load.
        if(UsedItem.Type != ItemType.Note && GoToTier != -1 && Root.Tiers.GetCurrentTier().Index >= GoToTier){
            gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (Root.GameController.GetCurrentState() == GameState.Paused)
            return;
        // Whether the controller is enabled tells the first press, which freezes the player, from
        // the second, handled below.
        if (Root.Input.GetButtonUp("Action") && focus && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled)
        {
            if (UsedItem.Type != ItemType.Note)
            {  
                Camera.main.GetComponent<Ingame>().IngameText.color = Color.green;
                Camera.main.GetComponent<Ingame>().IngameText.text = $"You have the {UsedItem.Name}.";
                Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = false;
                GetComponent<AudioSource>().clip = PickupItemAudio;
            }
            else
            {
                GetComponent<AudioSource>().clip = PickupItemAudio;
                if(GetComponent<AudioSource>().clip != null){  
                    GetComponent<AudioSource>().Play();
                }
                // The note's "ID" parameter is converted with Convert.ToInt32, with "-1" as the
                // default.
                Root.Inventory.AddNote(Convert.ToInt32(UsedItem.GetParameterValue("ID", "-1")));
                Root.Workflow.GetWorkflowElement("NoteViewer").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                Root.Workflow.GetWorkflowElement("NoteViewer").SetParameter("ID", Convert.ToInt32(UsedItem.GetParameterValue("ID", "-1")));
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "NoteViewer");
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                focus = false;

            }

            if (GetComponent<AudioSource>().clip != null){
                GetComponent<AudioSource>().Play();
            }
        }
        else if (Root.Input.GetButtonUp("Action") && focus && !Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled && UsedItem.Type != ItemType.Note)
        {
            // Second press, for non-notes only: it restores movement, clears the message and
            // completes the pickup.
            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = true;
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
            Camera.main.GetComponent<Ingame>().IngameText.text = string.Empty;
            // The tier only moves forward: GoToTier 1 with a current index of 2 changes nothing.
            if (GoToTier != -1 && GoToTier > Root.Tiers.GetCurrentTier().Index){
                Root.Tiers.SetCurrentTier(GoToTier);
            }
            if(UsedItem != null){
                Root.Inventory.AddItem(UsedItem);  
            }
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            focus = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            focus = false;
        }
    }

    public void OnPause()
    {
        
    }

    public void OnResume() {
        
    }
}
