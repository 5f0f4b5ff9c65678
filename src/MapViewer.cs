using UnityEngine;
using UnityEngine.UI;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;

public class MapViewer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Returns to the element named in ElementFrom, or to an empty name if none was set.
	/// </summary>
	public void OnExitClicked ()
	{
		Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", Root.Workflow.GetCurrentWorkflowElement ().GetParameterValue<string> ("ElementFrom", string.Empty));
		Root.Workflow.GetCurrentWorkflowElement ().End (false);
	}
}
