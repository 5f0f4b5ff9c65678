/*
 * Gives a weapon item three commands: command 0 equips it, command 1 refuses to reload with a
 * message, and command 2 opens ItemViewer on this item, recording where to return. Any other index
 * does nothing and reports done.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using UnityEngine;

public class WeaponItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log($"<WeaponItem> ExecuteCommand({command})");
        switch (command)
        {
            case 0:
                // Done true means no message; the equipment slot in Inventory shows the change on
                // its next UpdateUI.
                Root.Inventory.EquipItem(this);
                return new ExecutionResult(true, string.Empty);
            case 1:
                return new ExecutionResult(false, "Can't reload");
            case 2:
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
