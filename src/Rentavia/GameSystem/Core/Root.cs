/*
 * Creates the game's shared systems as static readonly fields, each built once when Root is first
 * used. Every caller therefore reaches the same workflow, game controller, input, preferences,
 * tiers, notes and inventory instances.
 */
using Rentavia.GameSystem.Game;
using Rentavia.GameSystem.Input;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Workflow;

namespace Rentavia.GameSystem.Core
{
    /// <summary>
    /// The game's systems, each created once; Main gives the workflow its root element.
    /// </summary>
    public static class Root
    {
        public static readonly WorkflowSystem Workflow = new WorkflowSystem(null);
        public static readonly GameControllerSystem GameController = new GameControllerSystem();
        public static readonly InputSystem Input = new InputSystem();
        public static readonly PreferencesSystem Preferences = new PreferencesSystem();
        public static readonly TiersSystem Tiers = new TiersSystem();
        public static readonly NotesSystem Notes = new NotesSystem();
        public static readonly InventorySystem Inventory = new InventorySystem();
    }
}
