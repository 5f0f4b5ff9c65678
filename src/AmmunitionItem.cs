/*
 * Responds to inventory commands for an ammunition item: 0 refuses with a message, 1 passes the
 * item to the ItemViewer element and ends the current one, and any other command succeeds without
 * doing anything.
 */
using UnityEngine;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Core;

public class AmmunitionItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log(string.Format("<AmmunitionItem> ExecuteCommand({0})", command));

        switch (command)
        {
            case 0: //Reload
                return new ExecutionResult(false, "Can't reload");
            case 1: //Store to Memory
                Root.Workflow.GetWorkflowElement("ItemViewer").SetParameter("Item", this);
                Root.Workflow.GetWorkflowElement("ItemViewer").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                // End(true) keeps the current scene loaded and moves on to the element named by
                // NextElement.
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "ItemViewer");
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                return new ExecutionResult(true, string.Empty);
            default:
                return new ExecutionResult(true, string.Empty);
        }
    }
}
