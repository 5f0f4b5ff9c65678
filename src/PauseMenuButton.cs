/*
 * Serializable name and Button pair; PauseMenu dispatches clicks by matching Name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public struct PauseMenuButton
{
	public string Name;
	public Button Button;
}
