using System.Collections.Generic;
using Rentavia.GameSystem.Core;
using UnityEngine;

namespace Rentavia.GameSystem.Inventory
{
    /// <summary>
    /// Something the player carries. Commands names what ExecuteCommand does at each index; the
    /// parameters (ID, DoorID, Health) are strings, as the inspector stores them.
    /// </summary>
    public abstract class Item : Parametrizable
    {
        public string Name = string.Empty;
        public string Description = string.Empty;
        public ItemType Type;
        public Texture Image;
        public GameObject UsedObject;
        public List<string> Commands = new List<string>();

        public abstract ExecutionResult ExecuteCommand(int command);
    }
}
