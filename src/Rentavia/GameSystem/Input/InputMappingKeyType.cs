/*
 * Kinds of input mapping entry: keys, alternate and negative keys, joystick axis and number.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Input
{
	public enum InputMappingKeyType
	{
		Key,
		KeyAlt,
		KeyNeg,
		KeyAltNeg,
		JoyAxis,
		JoyNumber
	}
}
