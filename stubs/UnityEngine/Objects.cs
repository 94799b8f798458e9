// Stand-in for the Unity engine (Unity is not to be had here): the object model the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Rect {
		public float x, y, width, height;
	}

	public struct Bounds {
		public Vector3 size;
	}

	// no parents in the stand-in's scenes, so the local position is the position
	public class Transform {
		public Vector3 position;
		public Vector3 localPosition { get { return position; } set { position = value; } }
	}

	public class GameObject {
		public string tag;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string tag, float x, float y) {
			this.tag = tag;
			transform.position = new Vector3(x, y, 0);
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		/// <summary>
		/// A tag that no object has gives null here, whereas Unity throws for a tag not defined in
		/// its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		public bool started;
	}
}
