// Stand-in for the Unity engine: objects, components, the object tree and scripts with their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies the object with its components and children into the scene; for a component, returns the
		/// copy's component of the same type.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var component = original as Component;
			var go = component != null ? component.gameObject : (GameObject)original;
			var copy = go.Copy();
			copy.name = go.name + "(Clone)";
			copy.transform.position = position;
			Player.Say(copy, "created");
			return component != null ? copy.components.First(c => c.GetType() == component.GetType()) : copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Player.doomed.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Player.Scripts<Component>().OfType<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		public int layer;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Player.scene.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// Active objects only: one under an inactive parent is not found.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Player.scene.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			Player.Say(this, value ? "shown" : "hidden");
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Calls the method on every script of the object, whatever its visibility; false when none has it.
		/// </summary>
		public bool SendMessage(string methodName, object value = null)
		{
			bool found = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				found |= Player.Call(script, methodName, value);
			return found;
		}

		internal GameObject Copy()
		{
			var copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.layer = layer;
			copy.components.Clear();
			foreach (var c in components)
				copy.components.Add(c.CloneTo(copy));
			copy.transform = copy.GetComponent<Transform>();
			foreach (var child in transform.children.ToList())
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		internal void Remove()
		{
			inScene = false;
			Player.scene.Remove(this);
			foreach (var child in transform.children)
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal virtual Component CloneTo(GameObject copy)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = copy;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the coroutine to its first yield at once; the player loop resumes it when its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Begin(routine, null);
		}

		public void StartCoroutine(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Begin((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }), methodName);
		}

		void Begin(IEnumerator it, string methodName)
		{
			var routine = new Routine { owner = this, name = methodName, it = it };
			if (routine.Step())
				Player.routines.Add(routine);
		}

		public void StopCoroutine(string methodName)
		{
			Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	/// <summary>
	/// Positions are world positions; a parent does not move its children.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Direct children only, active or not.
		/// </summary>
		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(t => t.name == name);
		}

		internal override Component CloneTo(GameObject copy)
		{
			var t = (Transform)base.CloneTo(copy);
			t.children = new List<Transform>();
			t.parentTransform = null;
			return t;
		}
	}
}
