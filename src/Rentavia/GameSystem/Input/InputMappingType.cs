/*
 * Input mapping source, either keyboard or joystick.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Input
{
	public enum InputMappingType
	{
		Keyboard,
		Joystick
	}
}
