namespace Rentavia.GameSystem.Inventory
{
    /// <summary>
    /// What an item command did; the message tells why it was refused.
    /// </summary>
    public class ExecutionResult
    {
        public bool Done;
        public string Message;

        public ExecutionResult(bool done, string message)
        {
            Done = done;
            Message = message;
        }
    }
}
