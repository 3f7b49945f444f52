// Unity engine stand-in: GameObject (plain replacement; the engine is not rebuilt here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal SceneManagement.Scene scene;
		bool selfActive = true;
		internal bool asset, placeholder, constructing;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			scene = SceneManagement.SceneManager.GetActiveScene();
			Transform t = (Transform)Activator.CreateInstance(components.FirstOrDefault(c => typeof(Transform).IsAssignableFrom(c)) ?? typeof(Transform), true);
			t.Attach(this);
			this.components.Add(t);
			Host.Register(this);
			foreach (Type c in components)
				if (!typeof(Transform).IsAssignableFrom(c)) AddComponent(c);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any int is stored as the layer here, while Unity accepts only layers 0 to 31 and reports
		/// an error for any other value.
		/// </summary>
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return selfActive; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return selfActive && !asset && !constructing && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			Host.RefreshActivation(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				// Asking for a Transform type the object already has returns the existing
				// transform in this stub, while Unity reports that such a component is already
				// added and returns null.
				if (type.IsInstanceOfType(transform)) return transform;
				Transform old = transform;
				Transform t = (Transform)Activator.CreateInstance(type, true);
				t.Attach(this);
				t.CopyFrom(old);
				components[0] = t;
				return t;
			}
			// Only the first type named by each RequireComponent is read here, so a second or
			// third required type is not added, as Unity would add it.
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type) { return (Component)GetComponentsInChildren(type, false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		internal IEnumerable<object> GetComponentsInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in components.ToArray())
				if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
			foreach (Transform child in transform.children.ToArray())
				foreach (object c in child.gameObject.GetComponentsInChildren(type, includeInactive)) yield return c;
		}
		/// <summary>
		/// Inactive objects are searched too in this stub, while Unity by default returns only
		/// components on active objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string method) { SendMessage(method, null); }
		public void SendMessage(string method, object value)
		{
			foreach (Component c in components.ToArray())
				Host.Call(c, method, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Live())
				if (go.activeInHierarchy && (go.name == name || go.transform.GetPath().EndsWith("/" + name.TrimStart('/')) && name.Contains("/")))
					return go;
			return null;
		}
	}
}
