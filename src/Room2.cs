using Rentavia.GameSystem.Core;
using UnityEngine;

/// <summary>
/// Reaching this scene ends the current element at once and moves on to the credits.
/// </summary>
public class Room2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Root.Workflow.GetCurrentWorkflowElement().SetParameter("NextElement", "CreditsMovie");
        Root.Workflow.GetCurrentWorkflowElement().End(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
