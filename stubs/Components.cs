// Stand-in for the Unity engine (not the real engine): the engine's components and assets (camera, renderer,
// colliders, GUI elements, audio), GUI drawing and ray casts. Nothing is rendered or heard: the state is kept
// so that the scripts, the host's `look` and the tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds a Play lasts when not looping.</summary>
		public float length = 1f;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Material Clone() { return new Material { color = color, mainTexture = mainTexture, name = name }; }
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.camera != null) return go.camera;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * HalfWidth, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfWidth + 1f) / 2f * Screen.width, ((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material materialValue;
		public Material material
		{
			get { return materialValue ?? (materialValue = new Material { name = gameObject.name }); }
			set { materialValue = value; }
		}
	}

	/// <summary>A box from the object's world position, z rotation and scale.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		Vector3 Half { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x * size.x) / 2f, Math.Abs(s.y * size.y) / 2f, Math.Abs(s.z * size.z) / 2f); } }
		float Angle { get { return transform.WorldAngle; } }

		Vector3[] Corners()
		{
			Vector3 h = Half, c = transform.position;
			Vector3[] corners = { new Vector3(-h.x, -h.y), new Vector3(h.x, -h.y), new Vector3(h.x, h.y), new Vector3(-h.x, h.y) };
			for (int i = 0; i < 4; i++) corners[i] = c + Transform.Rotate(corners[i], Angle);
			return corners;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 h = Half, oh = other.Half;
			if (h.x == 0f || h.y == 0f || oh.x == 0f || oh.y == 0f) return false;
			if (Math.Abs(transform.position.z - other.transform.position.z) >= h.z + oh.z) return false;
			return !Separated(Corners(), other.Corners()) && !Separated(other.Corners(), Corners());
		}

		/// <summary>True when an edge of a's box separates the two boxes (touching edges don't overlap).</summary>
		static bool Separated(Vector3[] a, Vector3[] b)
		{
			for (int i = 0; i < 2; i++)
			{
				Vector3 axis = new Vector3(-(a[i + 1].y - a[i].y), a[i + 1].x - a[i].x);
				float aMin = float.MaxValue, aMax = float.MinValue, bMin = float.MaxValue, bMax = float.MinValue;
				foreach (Vector3 p in a) { float d = p.x * axis.x + p.y * axis.y; aMin = Math.Min(aMin, d); aMax = Math.Max(aMax, d); }
				foreach (Vector3 p in b) { float d = p.x * axis.x + p.y * axis.y; bMin = Math.Min(bMin, d); bMax = Math.Max(bMax, d); }
				float slack = 1e-4f * axis.magnitude;
				if (aMax <= bMin + slack || bMax <= aMin + slack) return true;
			}
			return false;
		}

		/// <summary>Distance along the ray where it enters the box; -1 when it misses or starts inside.</summary>
		internal float Enter(Vector3 origin, Vector3 direction, float length)
		{
			Vector3 h = Half;
			if (h.x == 0f || h.y == 0f) return -1f;
			Vector3 o = Transform.Rotate(origin - transform.position, -Angle), d = Transform.Rotate(direction, -Angle);
			float[] oc = { o.x, o.y, o.z }, dc = { d.x, d.y, d.z }, hc = { h.x, h.y, h.z };
			if (Math.Abs(o.x) < h.x && Math.Abs(o.y) < h.y && Math.Abs(o.z) < h.z) return -1f;
			float near = 0f, far = length;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dc[i]) < 1e-7f)
				{
					if (Math.Abs(oc[i]) > hc[i]) return -1f;
					continue;
				}
				float t1 = (-hc[i] - oc[i]) / dc[i], t2 = (hc[i] - oc[i]) / dc[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1f;
			}
			return near;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		readonly Collider other;
		internal Collision(Collider other) { this.other = other; }
		public Collider collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
	}

	public static class Physics
	{
		/// <summary>The enabled colliders the ray crosses within length, nearest first; not those it starts inside.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float length)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Engine.Colliders())
			{
				float d = c.Enter(origin, direction.normalized, length);
				if (d >= 0f) hits.Add(new RaycastHit { collider = c, distance = d });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	/// <summary>A GUI element is placed by its transform.position in viewport units (0..1).</summary>
	public class GUIElement : Behaviour
	{
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		Material materialValue;
		public Material material
		{
			get { return materialValue ?? (materialValue = new Material { name = gameObject.name }); }
			set { materialValue = value; }
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		bool playing;
		float startedAt;

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
		}

		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startedAt < clip.length); } }
	}

	/// <summary>Immediate-mode GUI: what is drawn in a frame is recorded in Engine.GuiDrawn.</summary>
	public static class GUI
	{
		public static Color color = Color.white;

		public static void Label(Rect position, string text) { Engine.GuiDrawn.Add("Label " + text); }

		public static void DrawTexture(Rect position, Texture image) { Engine.GuiDrawn.Add("DrawTexture " + (image == null ? "-" : image.name)); }
	}
}
