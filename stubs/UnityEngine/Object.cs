// A plain stand-in for Unity's engine: objects, components and the scene, with only the members
// that the scripts in src/ call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool Gone { get { return destroyed; } }

		static bool IsNull (Object o) {
			return (object)o == null || o.Gone;
		}

		// Unity's null rule: a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be passed in here, and a component throws
			// InvalidCastException, while Unity accepts a component and clones its whole
			// GameObject.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (!(c is Transform)) {copy.components.Add(c.CopyTo(copy));}
			}
			return copy;
		}

		// A game object leaves the scene at the frame's end; a component or texture goes at once.
		public static void Destroy (Object obj) {
			if (obj is GameObject g) {Engine.destroyed.Add(g); return;}
			// Unity delays every Destroy, components included, until after the current update
			// loop.
			obj.destroyed = true;
			if (obj is Component c) {c.gameObject.components.Remove(c);}
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public int layer;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) : this(name, true) {}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (inScene) {Engine.scene.Add(this);}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T> () where T : class {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new() {
			// Unlike Unity's AddComponent, this runs no Awake or OnEnable, so the script's first
			// message is Start at the start of the next frame.
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault(g => !g.destroyed && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.Where(g => !g.destroyed && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		internal bool started;

		internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T>();
		}

		// A copy with every field's value, bound to another object.
		internal Component CopyTo (GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Objects have no parents here, so local and world rotation are the same.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.AngleAxis(y, new Vector3(0, 1, 0)) * Quaternion.AngleAxis(x, Vector3.right) * Quaternion.AngleAxis(z, Vector3.forward);
		}
	}
}
