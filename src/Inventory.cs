/*
 * Drives the inventory screen: a category picker, a five-slot strip of items centred on the
 * selected one, command buttons for that item, and menu buttons that hand over to other workflow
 * elements. The screen's state is current_category and current_item. Each change to them in
 * OnButtonClicked is followed by UpdateUI, which repaints everything from Root.Inventory. The
 * category index is used both as a position in categories and as an ItemType value, so position i
 * in the list and ItemType i stand for the same category.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public InventoryMenuButton[] Buttons;
    public RawImage StatusImage;
    public RawImage EquipmentImage;
    public Text CategoryText;
    public Text DescriptionText;
    public InventoryItemImage[] ItemImages;
    public InventoryCommandButton[] CommandButtons;
    public Text ActionText;

    /// <summary>
    /// The category names shown in CategoryText; their Count sets the range that CategoryLeft and
    /// CategoryRight wrap around.
    /// </summary>
    private List<string> categories = Root.Inventory.GetValidItemTypes();
    private int current_category = 0;
    /// <summary>
    /// The index of the centred item within the current category, or -1 when that category holds no
    /// items.
    /// </summary>
    private int current_item = 0;


    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < Buttons.Length; i++)
        { 
            // This is a copy of i for the closure; a for-loop variable is shared, so without the
            // copy every listener would see Buttons.Length.
            var local_i = i;
            Buttons[i].Button.onClick.AddListener(delegate
            {
                OnButtonClicked(Buttons[local_i]);
            });
        }

        for (var i = 0; i < CommandButtons.Length; i++)
        {
            var local_i = i;
            CommandButtons[i].Button.onClick.AddListener(delegate
            {
                // The button's position is the command index passed on to Item.ExecuteCommand.
                OnCommandClicked(local_i);
            });
        }

        // This starts on category 0, showing its first item, or the empty state if it has none.
        if(Root.Inventory.CountItems((ItemType)current_category) == 0)
        {
            current_item = -1;
        }
        else
        {
            current_item = 0;
        }

        UpdateUI();
    }

    public void UpdateUI()
    {
        StatusImage.texture = Root.Inventory.GetCharacterStats().Photo;
        ActionText.text = string.Empty;
        

        // Statuses not listed here leave the colour that was set before.
        switch (Root.Inventory.GetCharacterStats().GetLifeStatus())
        {
            case CharacterLifeStatus.Fine:
                StatusImage.color = Color.green;
                break;

            case CharacterLifeStatus.Warning:
                StatusImage.color = Color.yellow;
                break;

            case CharacterLifeStatus.Danger:
                StatusImage.color = Color.red;
                break;
        }
                

        // With nothing equipped, the slot turns black with no texture.
        if (Root.Inventory.GetEquippedItem() == null)
        {
            EquipmentImage.color = Color.black;
            EquipmentImage.texture = null;
        }
        else
        {
            EquipmentImage.color = Color.white;
            EquipmentImage.texture = Root.Inventory.GetEquippedItem().Image;

        }

        CategoryText.text = categories[current_category];

        // Every slot is cleared to transparent first, so slots with no neighbouring item stay
        // empty below.
        foreach(var itemImage in ItemImages){
            itemImage.Image.color = new Color(0,0,0,0);
            itemImage.Image.texture = null;
        }

        // An empty category hides every command button and clears the description.
        if (current_item == -1)
        {
            DescriptionText.text = string.Empty;
            foreach(InventoryCommandButton button in CommandButtons)
            {
                button.Button.gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.Log("Items...");

            // The slots hold, in order: two before, one before, the current item, one after and
            // two after, with alpha 0.5, 0.8, 1, 0.8 and 0.5. For example, with 4 items and
            // current_item 1, slot 0 stays empty and slots 1 to 4 show items 0 to 3. The strip
            // does not wrap, although navigation does.
            if (current_item > 1)
            {
                ItemImages[0].Image.color = new Color(1,1,1,0.5f);
                ItemImages[0].Image.texture = Root.Inventory.GetItem((ItemType)current_category, current_item - 2).Image;

            }

            if (current_item > 0)
            {
                ItemImages[1].Image.color = new Color(1, 1, 1, 0.8f);
                ItemImages[1].Image.texture = Root.Inventory.GetItem((ItemType)current_category, current_item - 1).Image;
            }
       
            ItemImages[2].Image.color = new Color(1, 1, 1, 1f);
            ItemImages[2].Image.texture = Root.Inventory.GetItem((ItemType)current_category, current_item).Image;

            DescriptionText.text = Root.Inventory.GetItem((ItemType)current_category, current_item).Name;

            if (Root.Inventory.CountItems((ItemType)current_category) > current_item + 1)
            {
                ItemImages[3].Image.color = new Color(1, 1, 1, 0.8f);
                ItemImages[3].Image.texture = Root.Inventory.GetItem((ItemType)current_category, current_item + 1).Image;
            }

            if (Root.Inventory.CountItems((ItemType)current_category) > current_item + 2)
            {
                ItemImages[4].Image.color = new Color(1, 1, 1, 0.5f);
                ItemImages[4].Image.texture = Root.Inventory.GetItem((ItemType)current_category, current_item + 2).Image;
            }

            // The first Commands.Count buttons are shown with the command names; the others are
            // hidden.
            for (var i = 0; i < CommandButtons.Length; i++)
            {
                if(i < Root.Inventory.GetItem((ItemType)current_category, current_item).Commands.Count)
                {
                    CommandButtons[i].Button.gameObject.SetActive(true);
                    CommandButtons[i].Button.GetComponentInChildren<Text>().text = Root.Inventory.GetItem((ItemType)current_category, current_item).Commands[i];
                }
                else
                {
                    CommandButtons[i].Button.gameObject.SetActive(false);
                }
            }
        }


    }

    /// <summary>
    /// Notes, Option and Map store this element's name as ElementFrom on the target so it can come
    /// back, then end with true. Exit goes to Ingame with End(false). Unknown names do nothing.
    /// </summary>
    public void OnButtonClicked(InventoryMenuButton menuButton)
    {
        switch (menuButton.Name)
        {
            case "Notes":
                Root.Workflow.GetWorkflowElement("NotesList").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "NotesList");       
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                break;
            case "Option":
                Root.Workflow.GetWorkflowElement("Options").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "Options");
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                break;
            case "Exit":
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "Ingame");
                Root.Workflow.GetCurrentWorkflowElement().End(false);
                break;
            case "Map":
                Root.Workflow.GetWorkflowElement("MapViewer").SetParameter("ElementFrom", Root.Workflow.GetCurrentWorkflowElement().Name);
                Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "MapViewer");
                Root.Workflow.GetCurrentWorkflowElement().End(true);
                break;
            case "CategoryLeft":

                // Moving left from the first category wraps to the last.
                if (current_category == 0)
                {
                    current_category = categories.Count - 1;
                }
                else
                {
                    current_category--;
                }

                // Changing category resets the selection to the first item, or to -1 if the
                // category is empty.
                if (Root.Inventory.CountItems((ItemType)current_category) == 0)
                {
                    current_item = -1;
                }
                else
                {
                    current_item = 0;
                }
                UpdateUI();
                break;

            case "CategoryRight":

                if (current_category == (categories.Count - 1))
                {
                    current_category = 0;
                }
                else
                {
                    current_category++;
                }

                if (Root.Inventory.CountItems((ItemType)current_category) == 0)
                {
                    current_item = -1;
                } else
                {
                    current_item = 0;
                }

                UpdateUI();
                break;

            case "ItemLeft":
                // An empty category has nothing to step through.
                if (current_item == -1){
                    return;
                }

                if (current_item == 0)
                {
                    // Moving left wraps: with 3 items, stepping left from 0 goes to 2.
                    current_item = Root.Inventory.CountItems((ItemType)current_category) - 1;
                }
                else
                {
                    current_item--;
                }

                UpdateUI();
                break;

            case "ItemRight":
                if (current_item == -1){
                    return;
                }

                // Moving right from the last item wraps to 0.
                if (current_item == (Root.Inventory.CountItems((ItemType)current_category) - 1))
                {
                    current_item = 0;
                }
                else
                {
                    current_item++;
                }

                UpdateUI();
                break;
        }
    }

    /// <summary>
    /// A result with Done false shows its message in ActionText; a result with Done true leaves the
    /// text as it was, and the screen is not repainted here.
    /// </summary>
    public void OnCommandClicked(int command)
    {
        Debug.Log("Executed command " + command);
        var result = Root.Inventory.GetItem((ItemType)current_category, current_item).ExecuteCommand(command);

        if (!result.Done)
        {
            ActionText.text = result.Message;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
