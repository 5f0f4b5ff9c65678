/*
 * Unity component holding a Tiny or Common type setting; it deactivates its own GameObject on
 * Start.
 */
using UnityEngine;

public class VirtualInputController : MonoBehaviour
{
    public enum VirtualInputControllerType
    {
        Tiny,
        Common,
    }
    public VirtualInputControllerType Type = VirtualInputControllerType.Common;

    void Start()
    {
        // Once inactive, the GameObject receives no further LateUpdate calls from Unity.
        gameObject.SetActive(false);
    }

    void LateUpdate()
    {
    }
}
