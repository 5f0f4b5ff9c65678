// Stand-in for the iTween plug-in: the one member the scripts call.
using UnityEngine;

public class iTween
{
	/// <summary>
	/// Eases current toward target: each call covers speed times the frame's time of what is left.
	/// </summary>
	public static float FloatUpdate (float current, float target, float speed)
	{
		return current + (target - current) * speed * Time.deltaTime;
	}
}
