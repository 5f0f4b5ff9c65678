/*
 * Serializable pair linking a name string to a UI RawImage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public struct InventoryItemImage
{
	public string Name;
	public RawImage Image;
}
