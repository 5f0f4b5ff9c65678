/*
 * Serializable name and Button pair; MainMenu switches on Name when its Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public struct MainMenuButton
{
	public string Name;
	public Button Button;
}
