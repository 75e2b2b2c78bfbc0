// Stand-in for the Unity engine: the enums the game reads, with Unity's numeric values.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		Android = 11,
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3 }

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7 }

	public enum TextAnchor { UpperLeft = 0, MiddleCenter = 4 }

	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Space = 32,
		RightArrow = 275,
		LeftArrow = 276,
	}
}
