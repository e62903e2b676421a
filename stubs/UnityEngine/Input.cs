// Stand-in for the Unity engine: frame time and touches, which the host sets for each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
