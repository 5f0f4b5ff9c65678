/*
 * Door states with explicit values, Opened as 1 and Locked as 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Rentavia.GameSystem.Core;
using Rentavia.GameSystem.Inventory;

public enum DoorState {
	Opened = 1,
	Locked = 2
}
