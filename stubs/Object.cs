// Stand-in for the Unity engine (not the real engine): objects, components, transforms and behaviours,
// only what the game's scripts call. The frame loop, cloning and physics live in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.IsGone;
			bool bNull = ReferenceEquals(b, null) || b.IsGone;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool isAsset;
		internal bool live;
		Transform transformValue;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool register)
		{
			this.name = name;
			transformValue = new Transform();
			transformValue.gameObjectValue = this;
			components.Add(transformValue);
			if (register) Engine.Register(this);
		}

		public Transform transform { get { return transformValue; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transformValue.parentValue == null || transformValue.parentValue.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			activeSelfValue = value;
			Engine.ActiveChanged(this);
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string typeName)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == typeName) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (!c.destroyed && c is T) found.Add(c as T);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, includeInactive, found);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectValue = this;
			components.Add(c);
			if (live && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		/// <summary>Calls the named method on every script of this object that has one.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, methodName);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// This and FindGameObjectsWithTag treat a tag that was never defined as matching nothing
		/// (null or an empty array), unlike Unity, which throws for an undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Live)
				if (go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectValue;

		public GameObject gameObject { get { return gameObjectValue; } }
		public Transform transform { get { return gameObjectValue.transform; } }
		public string tag { get { return gameObjectValue.tag; } set { gameObjectValue.tag = value; } }
		public override string name { get { return gameObjectValue.name; } set { gameObjectValue.name = value; } }

		internal override bool IsGone { get { return destroyed || gameObjectValue == null || gameObjectValue.destroyed; } }

		public T GetComponent<T>() where T : class { return gameObjectValue.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObjectValue.GetComponent(type); }
		public Component GetComponent(string typeName) { return gameObjectValue.GetComponent(typeName); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObjectValue.GetComponentsInChildren<T>(); }

		public Renderer renderer { get { return gameObjectValue.renderer; } }
		public GUIText guiText { get { return gameObjectValue.guiText; } }
		public GUITexture guiTexture { get { return gameObjectValue.guiTexture; } }
		public AudioSource audio { get { return gameObjectValue.audio; } }
		public Collider collider { get { return gameObjectValue.collider; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Engine.StopAllCoroutines(this); }

		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Position, z rotation and scale, through the parent chain.</summary>
	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue;
		internal Vector3 localEulerValue;
		internal Vector3 localScaleValue = Vector3.one;

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

		public Vector3 lossyScale
		{
			get { return parentValue == null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
		}

		internal float WorldAngle { get { return localEulerValue.z + (parentValue == null ? 0f : parentValue.WorldAngle); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
			set { localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return new Vector3(Normalize(localEulerValue.x), Normalize(localEulerValue.y), Normalize(WorldAngle)); }
			set { localEulerValue = new Vector3(value.x, value.y, value.z - (parentValue == null ? 0f : parentValue.WorldAngle)); }
		}

		public Vector3 localEulerAngles
		{
			get { return new Vector3(Normalize(localEulerValue.x), Normalize(localEulerValue.y), Normalize(localEulerValue.z)); }
			set { localEulerValue = value; }
		}

		static float Normalize(float angle)
		{
			float a = angle % 360f;
			if (a < 0f) a += 360f;
			return a >= 360f ? 0f : a;
		}

		/// <summary>
		/// Rotation is only about z here, and the x and y euler angles are ignored; Unity applies
		/// the full 3D rotation.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPositionValue + Rotate(Vector3.Scale(localScaleValue, point), localEulerValue.z);
			return parentValue == null ? local : parentValue.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentValue == null ? point : parentValue.InverseTransformPoint(point);
			Vector3 r = Rotate(p - localPositionValue, -localEulerValue.z);
			return new Vector3(Divide(r.x, localScaleValue.x), Divide(r.y, localScaleValue.y), Divide(r.z, localScaleValue.z));
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

		internal static Vector3 Rotate(Vector3 v, float degrees)
		{
			if (degrees % 360f == 0f) return v;
			double r = degrees * Math.PI / 180.0;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		public Transform parent { get { return parentValue; } set { SetParent(value); } }

		/// <summary>
		/// Local position, angle and scale are kept, so the world position can jump. Unity's
		/// SetParent and parent setter keep the world position by default.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		/// <summary>
		/// Only a direct child with exactly that name matches; Unity also accepts a slash-separated
		/// path to deeper descendants.
		/// </summary>
		public Transform Find(string childName)
		{
			foreach (Transform child in children)
				if (child.name == childName) return child;
			return null;
		}
	}
}
