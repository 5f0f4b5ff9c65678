/*
 * Shows the item passed in the current element's "Item" parameter: it spawns a copy of the item's
 * UsedObject, spins it, and shows its name and description. ObjectItem and WeaponItem set Item and
 * ElementFrom before switching here. Exit destroys the copy and returns to the element stored in
 * ElementFrom.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class ItemViewer : MonoBehaviour
{
    public Text ItemTitle;
    public Text ItemDescription;
    public float RotationSpeed = 15.0f;

    private Item item;
    private GameObject itemview;


    // Start is called before the first frame update
    void Start()
    {
        item = Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<Item>("Item", null);

        // The copy is placed at z 500 on layer 10 and scaled by 5000.
        itemview = Instantiate(item.UsedObject, new Vector3(0, 0, 500), Quaternion.identity);
        itemview.layer = 10;
        itemview.transform.localScale = new Vector3(5000, 5000, 5000);

        ItemTitle.text = item.Name;
        ItemDescription.text = item.Description;
    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time keeps the item turning even when Time.timeScale is 0; RotationSpeed is in
        // degrees per second.
        if (itemview != null)
            itemview.transform.Rotate(new Vector3(0, 1, 0), Time.unscaledDeltaTime * RotationSpeed);
    }

    public void OnExitClicked()
    {

        if (itemview != null)
            Destroy(itemview);

        // If ElementFrom was never set, NextElement becomes an empty string.
        Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", Root.Workflow.GetCurrentWorkflowElement().GetParameterValue<string>("ElementFrom", string.Empty));
        Root.Workflow.GetCurrentWorkflowElement().End(false);
    }
}
