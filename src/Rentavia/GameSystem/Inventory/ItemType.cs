/*
 * Seven inventory item categories, from keys and ammunition to notes and maps.
 */
using System;
using UnityEngine;

namespace Rentavia.GameSystem.Inventory
{
	public enum ItemType
	{
		Key,
		Ammunition,
		Object,
		Gun,
		Health,
		Note,
		Map
	}
}
