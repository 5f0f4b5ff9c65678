/*
 * Three character life statuses, ordered Fine, Warning, Danger.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Inventory
{
	public enum CharacterLifeStatus
	{
		Fine,
		Warning,
		Danger
	}
}
