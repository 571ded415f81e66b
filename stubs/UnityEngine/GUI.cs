// A plain stand-in for Unity's engine: the immediate-mode GUI. Nothing is drawn; each Label, Box and
// Button is recorded for the host to read.
namespace UnityEngine {

	public static class GUI {

		// One shared skin that keeps every change.
		public static GUISkin skin = new GUISkin();

		public static void Label (Rect position, string text) {
			Engine.drawn.Add(("Label", text, position));
		}

		public static void Box (Rect position, string text) {
			Engine.drawn.Add(("Box", text, position));
		}

		// True when this frame's left click falls inside; the first such button uses the click up.
		// GUI y counts down from the top of the screen.
		public static bool Button (Rect position, string text) {
			Engine.drawn.Add(("Button", text, position));
			if (!Engine.clickFree || !position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {return false;}
			Engine.clickFree = false;
			return true;
		}

		public static bool Button (Rect position, Texture image) {
			return Button(position, image?.name);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Button(position, text);
		}
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public Font font;
	}

	public class GUIStyle {

		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle () {}

		public GUIStyle (string styleName) {}
	}

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }
}
