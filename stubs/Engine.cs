// Stand-in for the Unity engine (not the real engine): the frame loop, script messages, coroutines,
// Instantiate/Destroy and box collisions. The Engine class itself is the stand-in's hook for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs the simulated frames: Frame calls Start, Update, coroutines, LateUpdate, collision
	/// messages and OnGUI on live scripts through cached reflection, then applies the Destroy calls
	/// queued during that frame. Instantiate deep-copies a hierarchy and remaps the references
	/// inside it. MakePrefab takes a hierarchy out of the live list so that only its copies take
	/// part. Reset clears the shared static state between runs.
	/// </summary>
	public static class Engine
	{
		public static float FrameStep = 1f / 60f;
		public static bool QuitRequested;
		public static List<string> GuiDrawn = new List<string>();

		static List<GameObject> live = new List<GameObject>();
		static List<Object> destroyQueue = new List<Object>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static float time;

		public static void Reset()
		{
			live = new List<GameObject>();
			destroyQueue.Clear();
			coroutines.Clear();
			touching.Clear();
			GuiDrawn.Clear();
			time = 0f;
			QuitRequested = false;
			Input.Clear();
			Resources.Clear();
			PlayerPrefs.Clear();
			Random.Seed(0);
		}

		public static List<GameObject> LiveObjects() { return new List<GameObject>(live); }

		/// <summary>The live objects themselves, for look-ups that change nothing while they read.</summary>
		internal static List<GameObject> Live { get { return live; } }

		internal static void Register(GameObject go)
		{
			go.live = true;
			live.Add(go);
		}

		/// <summary>Turns a built hierarchy into an asset: never found, updated or collided; Instantiate copies it.</summary>
		public static GameObject MakePrefab(GameObject root)
		{
			foreach (GameObject go in Hierarchy(root))
			{
				go.isAsset = true;
				go.live = false;
				live.Remove(go);
			}
			return root;
		}

		static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
			return all;
		}

		// ---------------------------------------------------------------- messages

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		internal static void Call(Component c, string name, object argument = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { argument } : null);
				if (result is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void ActiveChanged(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				if (!g.live) continue;
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) Awake(c);
				else
					coroutines.RemoveAll(r => r.owner.gameObject == g);
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.IsGone && mb.enabled && mb.gameObject.live && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in live.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		// ---------------------------------------------------------------- frame

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, collisions, OnGUI, then the frame's destroys.</summary>
		public static void Frame()
		{
			time += FrameStep;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in Scripts())
				if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && Runs(mb)) Call(mb, "Update");
			RunCoroutines();
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
			Collisions();
			GuiDrawn.Clear();
			foreach (MonoBehaviour mb in Scripts())
				if (mb.started && Runs(mb)) Call(mb, "OnGUI");
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			List<Object> queue = new List<Object>(destroyQueue);
			destroyQueue.Clear();
			foreach (Object o in queue)
			{
				if (o.destroyed) continue;
				GameObject go = o as GameObject;
				if (go != null)
				{
					foreach (GameObject g in Hierarchy(go))
					{
						foreach (Component c in g.components) c.destroyed = true;
						g.destroyed = true;
						g.live = false;
						live.Remove(g);
					}
					go.transform.SetParent(null);
				}
				else
				{
					Component c = (Component)o;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			coroutines.RemoveAll(r => r.owner.IsGone);
		}

		internal static void Destroy(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			// In this stub, destroying a Transform destroys its whole game object, unlike Unity,
			// which refuses to destroy a Transform component and logs an error.
			if (o is Transform) o = ((Transform)o).gameObject;
			destroyQueue.Add(o);
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Advance(co)) coroutines.Add(co);
			return co;
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(co => co.owner == owner);
		}

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		static bool Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = wait == null ? time + FrameStep / 2f : time + wait.seconds - FrameStep / 2f;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co) || co.resumeAt > time) continue;
				if (co.owner.IsGone || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (!Advance(co)) coroutines.Remove(co);
			}
		}

		// ---------------------------------------------------------------- Instantiate

		internal static Object Instantiate(Object original)
		{
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : original as GameObject;
			// In this stub, an object that is neither a game object nor a component, such as a
			// Material, comes back as the same instance, unlike Unity, which returns a copy.
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> sources = Hierarchy(source);
			foreach (GameObject g in sources)
			{
				GameObject copy = new GameObject(g == source ? g.name + "(Clone)" : g.name, false);
				copy.tag = g.tag;
				copy.activeSelfValue = g.activeSelfValue;
				map[g] = copy;
				map[g.transform] = copy.transform;
				foreach (Component c in g.components)
				{
					if (c is Transform || c.destroyed) continue;
					Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
					cc.gameObjectValue = copy;
					copy.components.Add(cc);
					map[c] = cc;
				}
			}
			foreach (GameObject g in sources)
			{
				Transform t = g.transform, ct = ((GameObject)map[g]).transform;
				ct.localPositionValue = g == source ? t.position : t.localPositionValue;
				ct.localEulerValue = g == source ? new Vector3(t.localEulerValue.x, t.localEulerValue.y, t.WorldAngle) : t.localEulerValue;
				ct.localScaleValue = t.localScaleValue;
				if (g != source) ct.SetParent((Transform)map[t.parentValue]);
				foreach (Component c in g.components)
					if (!(c is Transform) && !c.destroyed) CopyFields(c, (Component)map[c], map);
			}
			foreach (GameObject g in sources) Register((GameObject)map[g]);
			foreach (GameObject g in sources)
			{
				GameObject copy = (GameObject)map[g];
				if (copy.activeInHierarchy)
					foreach (Component c in copy.components.ToArray()) Awake(c);
			}
			return map[original];
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool copied = t.Assembly == engine
						|| ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && Serializable(f.FieldType));
					if (copied) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o is Material) return ((Material)o).Clone();
			if (!ReferenceEquals(o, null)) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
			Array array = value as Array;
			if (array != null)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			return value;
		}

		// ---------------------------------------------------------------- physics

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in live)
			{
				if (!go.activeInHierarchy) continue;
				Collider c = go.GetComponent<Collider>();
				if (c != null && c.enabled) all.Add(c);
			}
			return all;
		}

		/// <summary>
		/// In this stub, any two enabled colliders that overlap get collision messages, unlike
		/// Unity, which also needs a Rigidbody on at least one of them.
		/// </summary>
		static void Collisions()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].Overlaps(all[j])) now.Add((all[i], all[j]));
			foreach ((Collider, Collider) pair in now)
				if (!touching.Contains(pair)) Touch(pair, "OnCollisionEnter");
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.enabled && pair.Item2.enabled)
					Touch(pair, "OnCollisionExit");
			touching = now;
		}

		static void Touch((Collider, Collider) pair, string message)
		{
			Send(pair.Item1.gameObject, message, new Collision(pair.Item2));
			Send(pair.Item2.gameObject, message, new Collision(pair.Item1));
		}

		static void Send(GameObject go, string message, Collision collision)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Runs((MonoBehaviour)c)) Call(c, message, collision);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
