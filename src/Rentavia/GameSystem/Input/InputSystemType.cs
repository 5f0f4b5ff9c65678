/*
 * Input system kind, either Common or Virtual.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Input
{
	public enum InputSystemType
	{
		Common,
		Virtual
	}
}
