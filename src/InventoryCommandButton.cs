/*
 * Serializable pair linking a name string to a UI Button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public struct InventoryCommandButton
{
	public string Name;
	public Button Button;
}
