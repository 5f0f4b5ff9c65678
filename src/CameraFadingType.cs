/*
 * Enumerates camera fade modes: no fade, fading in, or fading out.
 */
using UnityEngine;

public enum CameraFadingType
{
	None,
	In,
	Out
}
