// Stand-in for the object model of the Unity 4 engine (UnityEngine), which cannot run here:
// game objects, their transform hierarchy and components, with only the members the scripts call.
// Nothing is drawn and no sound comes out; Engine (Engine.cs) sends the messages.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool dead;

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static implicit operator bool(Object o) { return o != null && !o.dead; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, inLevel = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		// Unity 4's old flag: reads whether the object is active in the hierarchy, sets only this object.
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { Engine.SetActive(this, value, false); }
		}

		public void SetActiveRecursively(bool state) { Engine.SetActive(this, state, true); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!active) return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		/// <summary>
		/// The name is compared whole, so a name with slashes is not read as a path of parent and
		/// child names, as Unity does.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.active); }
		/// <summary>
		/// A tag that no object carries gives an empty array here, while Unity throws for a tag
		/// that is not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.FindAll(g => g.tag == tag && g.active).ToArray(); }

		// Calls the method of that name on each behaviour; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Send((MonoBehaviour)c, methodName, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Transform : Component
	{
		Vector3 local, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.normalized; } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.TransformPoint(local); }
			set { local = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value.normalized; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public void Rotate(float x, float y, float z) { localRotation = localRot * Quaternion.Euler(x, y, z); }
		public void Translate(Vector3 v) { position = position + rotation * v; }

		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = local + localRot * Vector3.Scale(scale, p);
			return parentTransform == null ? w : parentTransform.TransformPoint(w);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRot) * (p - local);
			return new Vector3(p.x / scale.x, p.y / scale.y, p.z / scale.z);
		}

		internal void Adopt(Transform newParent)
		{
			children = new List<Transform>();
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }
		public void StartCoroutine(string methodName, object value) { Engine.Send(this, methodName, value); }

		public static void print(object message) { Debug.Log(message); }
	}

	// A box centred on its object, of the size the level gives it.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Shader shader;
		public Vector2 textureOffset;
		/// <summary>
		/// The property name is ignored and one offset is kept, while Unity keeps an offset for
		/// each texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { textureOffset = offset; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader with that name, while Unity gives null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color;
	}

	public class GUIText : Component
	{
		public string text = string.Empty;
	}

	public class Camera : Component
	{
		public static Camera mainCamera
		{
			get { GameObject[] tagged = GameObject.FindGameObjectsWithTag("MainCamera"); return tagged.Length == 0 ? null : tagged[0].GetComponent<Camera>(); }
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag, which stays true until Stop; in Unity, isPlaying also turns false
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
