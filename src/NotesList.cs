/*
 * Builds the note list overlay from the inventory's note IDs. An empty inventory gets a full-size
 * message; otherwise there is one button per ID, labelled with the note's name. Clicking a button
 * passes its ID and this element's name to the NoteViewer element and ends this one, and exit
 * returns to ElementFrom.
 */
using System;
using System.Collections.Generic;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NotesList : MonoBehaviour
{
	public RectTransform NotesContainer;
	public GameObject NoteButton;
	public GameObject NoNotesMessage;

	/// <summary>
	/// Holds the created buttons in creation order; each click listener indexes into it by
	/// position.
	/// </summary>
	private List<InventoryNoteButton> notes = new List<InventoryNoteButton>();

	// Use this for initialization
	void Start ()
	{
		if (Root.Inventory.GetNoteIDS ().Count == 0) {
			GameObject message_obj = Instantiate (NoNotesMessage);
			// Turning off the size fitter and layout group stops them driving the container and
			// child rects, so the zero-to-one anchors with zero offsets below make both fill their
			// parent.
			NotesContainer.GetComponent<VerticalLayoutGroup> ().enabled = false;
			NotesContainer.GetComponent<ContentSizeFitter> ().enabled = false;

			NotesContainer.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.0f, 0.0f);
			NotesContainer.GetComponent<RectTransform> ().anchorMax = new Vector2 (1.0f, 1.0f);
			NotesContainer.GetComponent<RectTransform> ().offsetMax = new Vector2 (0.0f, 0.0f);
			NotesContainer.GetComponent<RectTransform> ().offsetMin = new Vector2 (0.0f, 0.0f);

			message_obj.transform.SetParent (NotesContainer.transform);
			message_obj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			message_obj.GetComponent<RectTransform> ().anchorMin = new Vector2 (0.0f, 0.0f);
			message_obj.GetComponent<RectTransform> ().anchorMax = new Vector2 (1.0f, 1.0f);
			message_obj.GetComponent<RectTransform> ().offsetMax = new Vector2 (0.0f, 0.0f); 
			message_obj.GetComponent<RectTransform> ().offsetMin = new Vector2 (0.0f, 0.0f);

		}

		// With no IDs this loop does nothing, so the message and the buttons never appear
		// together.
		foreach (int id in Root.Inventory.GetNoteIDS()) {
			GameObject item_obj = Instantiate (NoteButton);

			item_obj.GetComponentInChildren <Text> ().text = Root.Notes.GetNote (id).Name;
			// The object is named after its ID as a string; ID 7 gives "7".
			item_obj.name = Convert.ToString (id);
		
			item_obj.transform.SetParent (NotesContainer.transform);
			// Scale is reset to 1 because SetParent keeps the world transform by default, which
			// can leave a canvas-relative scale on the new child.
			item_obj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

			notes.Add (new InventoryNoteButton (id, item_obj.GetComponent<Button> ()));

			// The index is read after Add, so it points at this button's entry; for the first ID
			// it is 0.
			var local_i = notes.Count - 1;
			item_obj.GetComponent<Button> ().onClick.AddListener (() => {
				OnButtonClicked (notes [local_i]);
			});
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnExitClicked ()
	{
		Debug.Log ("Exit Clicked");
		Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("ElementFrom", string.Empty));
		Root.Workflow.GetCurrentWorkflowElement ().End (false);
	}

	public void OnButtonClicked (InventoryNoteButton noteButton)
	{
		Debug.Log ("Open note with ID: " + noteButton.ID);
		Root.Workflow.GetWorkflowElement ("NoteViewer").SetParameter("ID", noteButton.ID);
		Root.Workflow.GetWorkflowElement ("NoteViewer").SetParameter ("ElementFrom", Root.Workflow.GetCurrentWorkflowElement ().Name);
		Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "NoteViewer");
		// As with Options from MainMenu, true is passed here when the target is given an
		// ElementFrom to come back to.
		Root.Workflow.GetCurrentWorkflowElement ().End (true);
	}
}
