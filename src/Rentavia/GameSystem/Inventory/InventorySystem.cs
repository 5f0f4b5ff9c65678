using System;
using System.Collections.Generic;

namespace Rentavia.GameSystem.Inventory
{
    /// <summary>
    /// What the player carries, in pick-up order, the collected note IDs, the equipped item and the
    /// character's stats.
    /// </summary>
    public class InventorySystem
    {
        List<Item> items = new List<Item>();
        List<int> note_ids = new List<int>();
        Item equipped_item;
        CharacterStats character_stats;

        /// <summary>
        /// The names of ItemType's members, in their order.
        /// </summary>
        public List<string> GetValidItemTypes()
        {
            return new List<string>(Enum.GetNames(typeof(ItemType)));
        }

        public List<Item> GetItemsByType(ItemType type)
        {
            return items.FindAll(item => item.Type == type);
        }

        public int CountItems(ItemType type)
        {
            return GetItemsByType(type).Count;
        }

        /// <summary>
        /// The index counts only the items of that type.
        /// </summary>
        public Item GetItem(ItemType type, int index)
        {
            return GetItemsByType(type)[index];
        }

        public void AddItem(Item item)
        {
            items.Add(item);
        }

        public void RemoveItem(Item item)
        {
            items.Remove(item);
        }

        /// <summary>
        /// Each ID is kept once.
        /// </summary>
        public void AddNote(int id)
        {
            if (!note_ids.Contains(id)) note_ids.Add(id);
        }

        public List<int> GetNoteIDS()
        {
            return note_ids;
        }

        public void EquipItem(Item item)
        {
            equipped_item = item;
        }

        public Item GetEquippedItem()
        {
            return equipped_item;
        }

        public void SetCharacterStats(CharacterStats stats)
        {
            character_stats = stats;
        }

        public CharacterStats GetCharacterStats()
        {
            return character_stats;
        }
    }
}
