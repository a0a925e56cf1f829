// Stand-in for the Unity engine: objects, game objects and components of the one scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Unity's null rules: a destroyed object compares equal to null and tests false.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj)
		{
			GameObject go = obj as GameObject;
			// This stub destroys only a game object, and at once; Unity also removes a destroyed
			// component, and its Destroy waits until the end of the frame.
			if ((object)go != null) go.DestroyTree();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform in this stub, where Unity gives a plain Transform
			// to an object made in code.
			transform = new RectTransform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			// This stub matches the whole name exactly among all objects, unlike Unity's Find,
			// which also takes a path and skips inactive objects.
			return Engine.objects.Find(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			if (type.IsInstanceOfType(transform)) return transform;
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type);
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.Added(behaviour);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		internal IEnumerable<T> Handlers<T>() { return components.ToArray().OfType<T>(); }

		// Calls the method of that name, with or without the value, on every behaviour of the object.
		public void SendMessage(string methodName, object value = null)
		{
			// If no behaviour has the method, nothing happens here, where Unity's default logs an
			// error.
			foreach (MonoBehaviour behaviour in Handlers<MonoBehaviour>())
			{
				if (!behaviour.destroyed) Engine.Call(behaviour, methodName, value);
			}
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			transform.SetParent(null, false);
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled { get { return enabled && !destroyed; } }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		// The scene keeps local values only, so a parent change always keeps them.
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if ((object)this.parent != null) this.parent.children.Remove(this);
			this.parent = parent;
			if ((object)parent != null) parent.children.Add(this);
		}

		public void SetAsLastSibling()
		{
			if ((object)parent == null) return;
			parent.children.Remove(this);
			parent.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }

		public Vector2 offsetMax { get; set; }

		public Rect rect { get { return new Rect(offsetMin.x, offsetMin.y, offsetMax.x - offsetMin.x, offsetMax.y - offsetMin.y); } }
	}
}
