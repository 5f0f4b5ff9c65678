/*
 * Pause menu overlay: each configured button gets a listener, and clicks are dispatched by Name.
 * Resume sets NextElement to Ingame and Exit sets it to MainMenu before ending the current
 * element; other names do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Rentavia.GameSystem.Core;

public class PauseMenu : MonoBehaviour
{
	public PauseMenuButton[] Buttons;

	void Start ()
	{
		for (int i = 0; i < Buttons.Length; i++) {
			var local_i = i;
			Buttons [i].Button.onClick.AddListener (() => {
				OnButtonClicked (Buttons [local_i]);
			});
		}
	}

	void Update ()
	{

	}
	
	public void OnButtonClicked (PauseMenuButton menuButton)
	{
		switch (menuButton.Name) {
		case "Resume":
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "Ingame");
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			break;
		case "Exit":
			Root.Workflow.GetCurrentWorkflowElement ().SetParameter ("NextElement", "MainMenu");
			Root.Workflow.GetCurrentWorkflowElement ().End (false);
			break;
		}
	}
}
