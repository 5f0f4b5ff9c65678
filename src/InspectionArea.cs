/*
 * Lets the player read a sequence of texts at a spot once the current tier reaches MinTier.
 * Trigger events track whether the player is inside. Each Action press inside shows the next entry
 * of Texts, and the first press also disables the player's CharacterController. The press after
 * the last entry clears the text, re-enables the player, resets to the first entry and raises the
 * tier to GoToTier if that is higher.
 */
using UnityEngine;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Game;
using System.Collections.Generic;

public class InspectionArea : MonoBehaviour, IPausable
{
    public List<string> Texts;
    public int GoToTier;
    public int MinTier = 0;

    bool focus = false;
    int current_index = 0;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        //If paused, don't continue
        if (Root.GameController.GetCurrentState() == GameState.Paused) return;
        //If tier isn't ok, return
        if (Root.Tiers.GetCurrentTier().Index < this.MinTier) return;

        if (Root.Input.GetButtonUp("Action") && focus == true && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == true && current_index == 0)
        {
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
            Camera.main.GetComponent<Ingame>().IngameText.text = Texts[current_index];
            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = false;
            current_index++;
        }
        else if (Root.Input.GetButtonUp("Action") && focus == true && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == false && current_index <= Texts.Count - 1)
        {
            // Example with three texts: the first press shows entry 0 and sets the index to 1, and
            // the next two show entries 1 and 2, leaving the index at 3. That exceeds Count - 1,
            // so the fourth press goes to the closing branch.
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
            Camera.main.GetComponent<Ingame>().IngameText.text = Texts[current_index];
            current_index++;
        }
        else if (Root.Input.GetButtonUp("Action") && focus == true && Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled == false && current_index > Texts.Count - 1)
        {
            Camera.main.GetComponent<Ingame>().Player.GetComponent<CharacterController>().enabled = true;
            Camera.main.GetComponent<Ingame>().IngameText.color = Color.white;
            Camera.main.GetComponent<Ingame>().IngameText.text = string.Empty;
            current_index = 0;

            // The tier only ever rises here; a GoToTier at or below the current index leaves it
            // unchanged.
            if (this.GoToTier > Root.Tiers.GetCurrentTier().Index)
                Root.Tiers.SetCurrentTier(GoToTier);
        }

        //End Interaction
    }

    //Focus System

    void OnTriggerEnter(Collider other)
    {
        //If tier isn't ok, return
        if (Root.Tiers.GetCurrentTier().Index < MinTier) return;

        if (other.gameObject.tag == "Player") focus = true;
    }

    void OnTriggerExit(Collider other)
    {
        //If tier isn't ok, return
        if (Root.Tiers.GetCurrentTier().Index < MinTier) return;

        // Below MinTier, leaving the area is ignored as well, so focus keeps whatever value it
        // had.
        if (other.gameObject.tag == "Player") focus = false;
    }

    //Functions
    public void OnPause()
    {
    }
    public void OnResume()
    {
    }
}
