// Stand-in for the touch-gesture plug-in: the host raises swipes, and onSwipeE hands them on with their direction.
using UnityEngine;

public class SwipeInfo
{
	public Vector2 direction;
}

public static class Gesture
{
	public delegate void SwipeHandler(SwipeInfo sw);

	public static event SwipeHandler onSwipeE;

	public static void Swipe(float dx, float dy)
	{
		// Swipes come only from the host, never from touches.
		if (onSwipeE != null) onSwipeE(new SwipeInfo { direction = new Vector2(dx, dy) });
	}
}
