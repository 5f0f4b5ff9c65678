/*
 * Checks the game's rule classes directly on fresh instances, without starting the built example:
 * tier and note files loading, per-type inventory indexing, life capping and status, parameter
 * defaults and workflow finishing. The workflow checks read what was printed through Log, which
 * swaps Console.Out for a StringWriter and restores it afterwards. Console.Out is shared by the
 * whole process, so the assembly-wide switch that disables test parallelization keeps one test's
 * capture free of another's output.
 */
using System;
using System.IO;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using Rentavia.GameSystem.Workflow;
using Xunit;

/// <summary>
/// The rules the jobs rest on, on fresh instances.
/// </summary>
public class RuleTests
{
    [Fact]
    public void TiersAreReadFromTheirFileAndMissingFilesFail()
    {
        TiersSystem tiers = new TiersSystem();
        // A missing file makes Load return false rather than throw.
        Assert.False(tiers.Load("Tiers/Missing", ';'));
        Assert.True(tiers.Load("Tiers/Tiers", ';'));
        Assert.Equal(0, tiers.GetCurrentTier().Index);
        tiers.SetCurrentTier(3);
        // Tier 3 in the file is named "The key".
        Assert.Equal("The key", tiers.GetCurrentTier().Name);
    }

    [Fact]
    public void NotesAreReadWithAllTheirPagesAndMissingFilesFail()
    {
        NotesSystem notes = new NotesSystem();
        Assert.False(notes.Load("Notes/Missing"));
        Assert.True(notes.Load("Notes/Notes"));
        Assert.Equal("Landlord letter", notes.GetNote(1).Name);
        Assert.Equal(1, notes.GetNote(1).GetNumberOfPages());
        Assert.Equal(3, notes.GetNote(2).GetNumberOfPages());
        // GetPage(2) on a three-page note gives its last page, so pages count from 0.
        Assert.Equal("Day three. The rabbit is watching me.", notes.GetNote(2).GetPage(2));
    }

    [Fact]
    public void InventoryIndexesItemsWithinTheirTypeInPickUpOrder()
    {
        InventorySystem inventory = new InventorySystem();
        KeyItem key = new KeyItem { Type = ItemType.Key };
        AmmunitionItem first = new AmmunitionItem { Type = ItemType.Ammunition };
        AmmunitionItem second = new AmmunitionItem { Type = ItemType.Ammunition };
        inventory.AddItem(first);
        inventory.AddItem(key);
        inventory.AddItem(second);
        Assert.Equal(2, inventory.CountItems(ItemType.Ammunition));
        // Indexes count only items of the asked type, in pick-up order: the key added between the
        // two ammunition items does not shift them.
        Assert.Same(second, inventory.GetItem(ItemType.Ammunition, 1));
        Assert.Same(key, inventory.GetItem(ItemType.Key, 0));
        inventory.RemoveItem(first);
        // Removing the first item moves the second down to index 0.
        Assert.Same(second, inventory.GetItem(ItemType.Ammunition, 0));
        Assert.Equal(Enum.GetNames(typeof(ItemType)), inventory.GetValidItemTypes());

        inventory.AddNote(2);
        inventory.AddNote(2);
        // Adding note 2 twice keeps a single entry.
        Assert.Equal(new[] { 2 }, inventory.GetNoteIDS());
    }

    [Fact]
    public void LifeStopsAtItsMaximumAndItsStatusFollowsItsShare()
    {
        CharacterStats stats = new CharacterStats { Life = 90, MaxLife = 100 };
        // 90 + 25 = 115 is cut back to MaxLife 100.
        stats.AddLife(25);
        Assert.Equal(100, stats.Life);
        Assert.Equal(CharacterLifeStatus.Fine, stats.GetLifeStatus());
        stats.Life = 50;
        Assert.Equal(CharacterLifeStatus.Warning, stats.GetLifeStatus());
        stats.Life = 25;
        // 50 of 100 gives Warning and 25 gives Danger.
        Assert.Equal(CharacterLifeStatus.Danger, stats.GetLifeStatus());
    }

    [Fact]
    public void ParametersGiveTheDefaultUntilSet()
    {
        Parametrizable parameters = new Parametrizable();
        Assert.False(parameters.HasParameter("ShowTime"));
        Assert.Equal(1000.0f, parameters.GetParameterValue("ShowTime", 1000.0f));
        parameters.SetParameter("ShowTime", 5000.0f);
        Assert.True(parameters.HasParameter("ShowTime"));
        Assert.Equal(5000.0f, parameters.GetParameterValue("ShowTime", 1000.0f));
    }

    [Fact]
    public void WorkflowFinishesOnAnUnknownNextElementOrAFailedBegin()
    {
        WorkflowSystem workflow = new WorkflowSystem(null);
        WorkflowElement element = workflow.AddWorkflowElement("First", "First");
        // "Nowhere" names no element, so the workflow finishes when First ends, not at Start.
        element.SetParameter("NextElement", "Nowhere");
        workflow.SetRootWorkflowElement(element);
        Assert.DoesNotContain("Finished", Log(workflow.Start));
        Assert.Contains("<WorkflowSystem> Finished", Log(() => element.End()));

        // This element is never set as root on its throwaway system, yet Begin on it still ends
        // with Finished.
        WorkflowElement orphan = new WorkflowSystem(null).AddWorkflowElement("Orphan", "Orphan");
        Assert.Contains("<WorkflowSystem> Finished", Log(orphan.Begin));
    }

    static string Log(Action action)
    {
        // The original writer is kept so the finally block restores it even if the action throws;
        // otherwise later output would keep going into this StringWriter.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
