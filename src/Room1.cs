/*
 * Sets up the room for the current tier index by deactivating named scene objects, and in tiers 1
 * and 2 showing the rabbit mesh. Tier 4 and any unlisted index leave the scene as authored. Every
 * name looked up must be active when Start runs, because GameObject.Find only returns active
 * objects.
 */
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;
using System;
using UnityEngine;

public class Room1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Starting Room1");
        // Tier 0 hides the health and key pickups and InspectionArea2. Tier 1 hides those pickups,
        // InspectionArea, the pole light and three gr objects. Tier 2 hides both inspection areas.
        // Tier 3 hides both pickups and both areas.
        switch (Root.Tiers.GetCurrentTier().Index)
        {
            case 0:
                GameObject.Find("PickupeableHealth").SetActive(false);
                GameObject.Find("PickupeableKey").SetActive(false);
                GameObject.Find("InspectionArea2").SetActive(false);
                break;
            case 1:
                Debug.Log("HELL!!");
                GameObject.Find("PickupeableHealth").SetActive(false);
                GameObject.Find("PickupeableKey").SetActive(false);
                GameObject.Find("InspectionArea").SetActive(false);
                GameObject.Find("PoleLight").SetActive(false);
                GameObject.Find("gr_10").SetActive(false);
                GameObject.Find("gr_0").SetActive(false);
                GameObject.Find("gr_1").SetActive(false);
                GameObject.Find("25_RobbietheRabbit_0.2_0_0").GetComponent<SkinnedMeshRenderer>().enabled = true;
                break;
            case 2:
                Debug.Log("RABBIT!!");
                GameObject.Find("InspectionArea2").SetActive(false);
                GameObject.Find("InspectionArea").SetActive(false);
                GameObject.Find("25_RobbietheRabbit_0.2_0_0").GetComponent<SkinnedMeshRenderer>().enabled = true;
                break;
            case 3:
                Debug.Log("KEY!!");
                GameObject.Find("PickupeableHealth").SetActive(false);
                GameObject.Find("PickupeableKey").SetActive(false);
                GameObject.Find("InspectionArea2").SetActive(false);
                GameObject.Find("InspectionArea").SetActive(false);
                break;
            case 4:
                Debug.Log("END!!");
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
