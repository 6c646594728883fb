// Stand-in for the Unity 4.6 engine (not Unity's code): objects, components, transforms, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class UnityException : Exception { public UnityException(string m) : base(m) { } }
	[AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
		internal bool dead;
	}

	public class Object
	{
		string objname = "";
		public virtual string name { get { return objname; } set { objname = value; } }
		internal Object Shallow() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) { if (obj != null) Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component).gameObject;
			go.keep = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, Tuple.Create(position, rotation));
		}
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep, prefab, destroyed;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform) Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			if (c is Transform) transform = (Transform)c;
			components.Add(c);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (!before && activeInHierarchy) Engine.Woken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			if (c is Transform)
			{ // a RectTransform takes the place of the plain Transform
				Transform old = transform, t = c as Transform;
				t.localPosition = old.localPosition;
				t.children.AddRange(old.children);
				foreach (Transform ch in t.children) ch.parentT = t;
				if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = t;
				t.parentT = old.parentT;
				components.Remove(old);
			}
			Attach(c);
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{ // as Unity's serialization leaves a script's public fields: no null strings or arrays
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
				if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T) return c as T;
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform ch in transform.children)
				if (ch.gameObject.activeInHierarchy && (found = ch.gameObject.GetComponentInChildren<T>()) != null) return found;
			return null;
		}


		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public Collider2D collider2D { get { return go.collider2D; } }
		public GUIText guiText { get { return go.guiText; } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
		/// <summary>Lets a clone drop what it must not share with its original.</summary>
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (on && go != null && go.activeInHierarchy) Engine.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.dead = true;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>World position: the parent's plus the local one (scale and turn of parents ignored).</summary>
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }

		/// <summary>Moves along the local axes, turned by the z rotation.</summary>
		public void Translate(Vector3 v)
		{
			double a = rotation.eulerAngles.z * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			localPosition += new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		public void Rotate(Vector3 eulers)
		{
			Vector3 e = rotation.eulerAngles + eulers;
			rotation = Quaternion.Euler(e.x % 360, e.y % 360, e.z % 360);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin;
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
	}
}
