/*
 * A note item that logs each command it receives and always reports success.
 */
using UnityEngine;
using Rentavia.GameSystem.Inventory;

public class NoteItem : Item
{
    public override ExecutionResult ExecuteCommand(int command)
    {
        Debug.Log(string.Format("<NoteItem> ExecuteCommand({0})", command));
        return new ExecutionResult(true, string.Empty);
    }
}
