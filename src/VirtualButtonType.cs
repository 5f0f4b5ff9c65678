using UnityEngine;

/// <summary>
/// Declared in the global namespace, outside Rentavia.GameSystem.Input.
/// </summary>
public enum VirtualButtonType
{
	Button,
	Keyboard
}
