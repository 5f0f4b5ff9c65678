// Stand-in for Unity: objects, game objects, components and their hierarchy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool (Object o)
		{
			return o is not null && !o.destroyed;
		}

		public static void Destroy (Object o)
		{
			GameObject go = o as GameObject;
			if (go != null) go.Detach ();
			if (o != null) o.MarkDestroyed ();
		}

		internal virtual void MarkDestroyed ()
		{
			destroyed = true;
		}

		/// <summary>
		/// The copy, with its components and children, is put in the active scene.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Copy ();
			copy.Attach (SceneManager.GetActiveScene ());
			return (T)(Object)copy;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			((GameObject)(Object)copy).transform.position = position;
			((GameObject)(Object)copy).transform.rotation = rotation;
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return SceneManager.AllActiveObjects ().SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal Scene scene;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// A new object is a root of the scene being loaded, or else of the active scene.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Attach (SceneManager.SceneForNewObjects ());
		}

		GameObject ()
		{
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null ? scene != null : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> ()
		{
			return Hierarchy ().SelectMany (go => go.components.OfType<T> ()).FirstOrDefault ();
		}

		/// <summary>
		/// The components of this object and its active descendants.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			return Hierarchy ().Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<T> ()).ToArray ();
		}

		/// <summary>
		/// This object and its descendants, depth first.
		/// </summary>
		internal IEnumerable<GameObject> Hierarchy ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList ())
				foreach (GameObject go in child.gameObject.Hierarchy ())
					yield return go;
		}

		/// <summary>
		/// Calls the named method on every MonoBehaviour of this object that has one.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}

		/// <summary>
		/// Finds an active object by name in the loaded scenes.
		/// </summary>
		public static GameObject Find (string name)
		{
			return SceneManager.AllActiveObjects ().FirstOrDefault (go => go.name == name);
		}

		internal void Attach (Scene target)
		{
			scene = target;
			if (target != null) target.roots.Add (this);
		}

		internal void Detach ()
		{
			if (transform.parent != null) transform.parent.children.Remove (transform);
			else if (scene != null) scene.roots.Remove (this);
			transform.parent = null;
			scene = null;
		}

		internal override void MarkDestroyed ()
		{
			foreach (GameObject go in Hierarchy ()) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
		}

		internal GameObject Copy ()
		{
			GameObject copy = new GameObject { name = name, tag = tag, layer = layer, active = active };
			foreach (Component c in components) {
				Component cc = c.Clone ();
				cc.gameObject = copy;
				copy.components.Add (cc);
			}
			copy.transform.children = new List<Transform> ();
			copy.transform.parent = null;
			foreach (Transform child in transform.children)
				child.gameObject.Copy ().transform.SetParent (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		internal virtual Component Clone ()
		{
			return (Component)MemberwiseClone ();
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
		/// Calls a message method (public or not) if this behaviour has it. An exception is logged
		/// and the game goes on, as in Unity.
		/// </summary>
		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform> ();

		/// <summary>
		/// A child belongs to the scene of its root.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			gameObject.Detach ();
			parent = newParent;
			newParent.children.Add (this);
		}

		public void Rotate (Vector3 axis, float angle)
		{
			rotation.eulerAngles = rotation.eulerAngles + axis * angle;
		}
	}

	/// <summary>
	/// Stands apart from Transform here: the scripts only set its anchors and offsets.
	/// </summary>
	public class RectTransform : Component
	{
		public Vector2 anchorMin, anchorMax, offsetMin, offsetMax;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return FindObjectsOfType<Camera> ().FirstOrDefault (c => c.tag == "MainCamera"); }
		}
	}

	public class Collider : Behaviour
	{
	}

	public class CharacterController : Collider
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public enum KeyCode
	{
		None,
		Space,
		Return,
		Escape,
		I
	}
}
