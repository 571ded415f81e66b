// A plain stand-in for Unity's engine: renderers, the orthographic camera and the art types. Art is
// a blank placeholder: a renderer has only the size that the host gives it.
using System;
using System.Linq;

namespace UnityEngine {

	public class Renderer : Component {

		// World units at scale 1.
		public Vector2 size;

		// Axis-aligned; rotation is ignored.
		public Bounds bounds { get {
			Vector3 scale = transform.localScale;
			return new Bounds(transform.position, new Vector3(Math.Abs(scale.x) * size.x / 2, Math.Abs(scale.y) * size.y / 2, 0));
		} }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {}

	public class Font : Object {}

	public class Texture : Object {}

	public class Texture2D : Texture {

		readonly int width;
		readonly Color[] pixels;

		public Texture2D (int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel (int x, int y, Color color) {
			pixels[y * width + x] = color;
		}

		public void Apply () {}
	}

	// Orthographic, looking along +z with no rotation.
	public class Camera : Component {

		public float orthographicSize = 5;

		public static Camera main { get {
			return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => (object)c != null);
		} }

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / PixelsPerUnit + c.x, (p.y - Screen.height / 2f) / PixelsPerUnit + c.y, p.z + c.z);
		}
	}
}
