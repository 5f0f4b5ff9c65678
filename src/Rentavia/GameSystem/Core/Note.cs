using System.Collections.Generic;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// A note the player can collect and read page by page.
    /// </summary>
    public class Note
    {
        public int ID;
        public string Name = string.Empty;
        public List<string> Pages = new List<string>();

        public string GetPage(int index)
        {
            return Pages[index];
        }

        public int GetNumberOfPages()
        {
            return Pages.Count;
        }
    }
}
