// Stand-in for UnityEngine.Object, GameObject, Component and Behaviour: names, Unity's "== null"
// after Destroy, components, activation, tags and layers, SendMessage, Find, Instantiate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null)) return !b;
			if (ReferenceEquals(b, null)) return !a;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && !this;
		public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;

		/// <summary>
		/// Destruction is immediate here: the object compares equal to null and leaves the engine's
		/// lists at once. Unity delays the actual destruction until after the current Update loop,
		/// and until then the object does not compare equal to null.
		/// </summary>
		public static void Destroy(Object o) => Engine.Destroy(o);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, default);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
			(T)Engine.Clone(original, position, rotation);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true, changing;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (destroyed || active == value) return;
			if (changing)
			{
				Debug.LogError("GameObject is already being activated or deactivated.");
				return;
			}
			active = value;
			changing = true;
			Engine.Sync(this, true);
			changing = false;
		}

		internal void SetActiveQuietly(bool value) => active = value;

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Engine.behaviours.Add(b);
				Engine.Sync(this, false);
			}
			return c;
		}

		/// <summary>
		/// Here any string is just compared. Unity logs an error when CompareTag is given a tag
		/// that is not defined in the Tag Manager.
		/// </summary>
		public bool CompareTag(string t) => tag == t;
		public void SendMessage(string methodName) => Engine.SendMessage(this, methodName, null);
		public void SendMessage(string methodName, object value) => Engine.SendMessage(this, methodName, value);
		public static GameObject Find(string path) => Engine.Find(path);
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public bool CompareTag(string t) => owner.CompareTag(t);
		public T GetComponent<T>() where T : class => owner.GetComponent<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public Collider collider => GetComponent<Collider>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set { if (isEnabled == value) return; isEnabled = value; Engine.Sync(owner, false); }
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
