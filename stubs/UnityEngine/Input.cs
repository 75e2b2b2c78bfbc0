// Stand-in for the Unity engine: touch-screen input as a phone reports it (touch 0 also drives
// the mouse), and the GUI events. Engine fills these from the input script each frame.
namespace UnityEngine
{
	public struct Touch
	{
		internal Vector2 pos;
		internal TouchPhase ph;

		public Vector2 position { get { return pos; } }
		public TouchPhase phase { get { return ph; } }
	}

	public static class Input
	{
		internal static Touch[] frame_touches = new Touch[0];
		internal static Vector3 mouse_pos;
		internal static bool mouse_down, mouse_up;

		public static Touch[] touches { get { return (Touch[])frame_touches.Clone(); } }
		public static Vector3 mousePosition { get { return mouse_pos; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouse_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouse_up; }
	}

	// GUI coordinates: y from the top of the screen.
	public class Event
	{
		internal static Event cur;

		public EventType type;
		public KeyCode keyCode;
		public Vector2 mousePosition;

		public static Event current { get { return cur; } }
	}
}
