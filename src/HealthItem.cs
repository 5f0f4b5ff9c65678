/*
 * Responds to inventory commands for a healing item. Command 0 adds the item's Health parameter to
 * the character's life unless life already equals MaxLife, 1 sends the item to the ItemViewer
 * element, and any other command succeeds with no effect.
 */
using UnityEngine;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Core;

public class HealthItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log(string.Format("<HealthItem> ExecuteCommand({0})", command));

        switch (command)
        {
            case 0: //Use
                if (Root.Inventory.GetCharacterStats().Life == Root.Inventory.GetCharacterStats().MaxLife)
                {
                    return new ExecutionResult(false, "Health is full");
                }
                // A missing Health parameter falls back to "0.0", so using the item then heals
                // nothing but still reports success.
                Root.Inventory.GetCharacterStats().AddLife(System.Convert.ToSingle(GetParameterValue("Health", "0.0")));
                return new ExecutionResult(true, string.Empty);
            case 1: //Store to Memory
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
