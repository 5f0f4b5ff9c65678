/*
 * Two-valued game state: Running or Paused.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Game
{
	public enum GameState
	{
		Running,
		Paused
	}
}
