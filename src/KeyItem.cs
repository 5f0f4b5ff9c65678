/*
 * Responds to inventory commands for a key item: 0 refuses with "Can't use here", 1 passes the
 * item to ItemViewer and ends the current workflow element, and any other command succeeds with no
 * effect.
 */
using UnityEngine;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Core;

public class KeyItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log(string.Format("<KeyItem> ExecuteCommand({0})", command));

        switch (command)
        {
            case 0: //Use
                return new ExecutionResult(false, "Can't use here");
            case 1: //Store to Memory
                // The viewer is told which element it came from, and End then switches to the
                // NextElement set just before it.
                Root.Workflow.GetWorkflowElement("ItemViewer").SetParameter("Item", this);
                Root.Workflow.GetWorkflowElement("ItemViewer").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "ItemViewer");
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                return new ExecutionResult(true, string.Empty);
            default:
                return new ExecutionResult(true, string.Empty);
        }
    }
}
