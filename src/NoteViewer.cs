/*
 * Shows one note page by page. Start fetches the note whose ID the workflow element carries, and
 * UpdateUI shows current_page and toggles the up and down buttons. The page handlers keep the
 * index between 0 and the page count minus one, then call UpdateUI again.
 */
using UnityEngine;
using UnityEngine.UI;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;

/// <summary>
/// Pairs a note ID with the button created for it; NotesList keeps one per listed note.
/// </summary>
public class InventoryNoteButton
{
	public int ID;

	public Button Button;

	public InventoryNoteButton (int id, Button button)
	{
		ID = id;
		Button = button;
	}
}

public class NoteViewer : MonoBehaviour
{
	public Text NoteTitle;
	public Text PageText;
	public Button PageUpButton;
	public Button PageDownButton;

	private Note note;
	private int current_page = 0;

	// Use this for initialization
	private void Start ()
	{	
		if (Root.Workflow.GetCurrentWorkflowElement ().HasParameter ("ID")) {
			note = Root.Notes.GetNote (Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<int> ("ID", 0));
		}

		NoteTitle.text = note.Name;

		Debug.Log ("PAGES : " + note.GetNumberOfPages ());

		UpdateUI ();
	}

	// Update is called once per frame
	private void Update ()
	{
		
	}

	public void UpdateUI ()
	{
		PageText.text = note.GetPage (current_page);

		// With three pages, page 0 shows only down, page 1 shows both, and page 2 shows only up; a
		// single-page note shows neither button.
		if (current_page == 0) {
			PageUpButton.gameObject.SetActive (false);
			PageDownButton.gameObject.SetActive (note.GetNumberOfPages () > 1);
		} else if (current_page == note.GetNumberOfPages () - 1) {
			PageUpButton.gameObject.SetActive (true);
			PageDownButton.gameObject.SetActive (false);
		} else {
			PageUpButton.gameObject.SetActive (true);
			PageDownButton.gameObject.SetActive (true);
		}
	}

	public void OnExitClicked ()
	{
		// Returns to the element that opened the viewer, which NotesList records in ElementFrom.
		Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("ElementFrom", string.Empty));
		Root.Workflow.GetCurrentWorkflowElement ().End (false);
	}

	public void OnPageUpClicked ()
	{
		if (current_page > 0) {
			current_page--;
		}
		UpdateUI ();
	}

	public void OnPageDownClicked ()
	{

		if (current_page < note.GetNumberOfPages () - 1) {
			current_page++;
		}
		UpdateUI ();
	}
}
