namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// A stage of the story; the game only moves to higher indices.
    /// </summary>
    public class Tier
    {
        public int Index;
        public string Name = string.Empty;

        public override string ToString()
        {
            return string.Format("{0} ({1})", Index, Name);
        }
    }
}
