/*
 * A map item whose every command is only logged and reported as successful.
 */
using UnityEngine;
using Rentavia.GameSystem.Inventory;

public class MapItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log(string.Format("<MapItem> ExecuteCommand({0})", command));
        return new ExecutionResult(true, string.Empty);
    }
}
