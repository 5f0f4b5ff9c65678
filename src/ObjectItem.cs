/*
 * Gives an object item two commands: command 0 refuses with a message, and command 1 opens
 * ItemViewer on this item, recording where to return. Any other index does nothing and reports
 * done.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using UnityEngine;

public class ObjectItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log($"<ObjectItem> ExecuteCommand({command})");
        switch (command)
        {
            case 0:
                // Done is false, so Inventory shows this text in ActionText.
                return new ExecutionResult(false, "Can't use");
            case 1:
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
