/*
 * Serializable name and Button pair, the same shape as the command button struct.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public struct InventoryMenuButton
{
	public string Name;
	public Button Button;
}
