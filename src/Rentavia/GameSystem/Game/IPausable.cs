/*
 * Contract of two parameterless callbacks, OnPause and OnResume, with nothing returned.
 */
using UnityEngine;

namespace Rentavia.GameSystem.Game
{
	public interface IPausable
	{
		void OnPause ();
		void OnResume ();

	}
}
