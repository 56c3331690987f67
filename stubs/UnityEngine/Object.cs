// Stand-in for Unity (UnityEngine): the object model, GameObjects holding components in the current scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool alive => !destroyed;

		public static implicit operator bool (Object o) => o != null && o.alive;

		// The object goes at the end of the frame.
		public static void Destroy (Object o) => Engine.doomed.Add (o);

		// Clones a prefab, a GameObject kept outside the scene, with its children and its components' field values.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = source.Clone (null, position - source.transform.position);
			copy.name += "(Clone)";
			copy.transform.rotation = rotation;
			return original is Component ? copy.GetComponent (original.GetType ()) : copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool started;
		public readonly Transform transform;

		// A new GameObject joins the current scene.
		public GameObject (string name, Transform parent = null)
		{
			this.name = name;
			transform = (Transform)AddComponent (new Transform ());
			if (parent != null)
				parent.children.Add (transform);
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Takes a ready instance here, where Unity's AddComponent takes a type and creates the
		/// component.
		/// </summary>
		public Component AddComponent (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		public GUIText guiText => (GUIText)GetComponent (typeof(GUIText));

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o);

		internal GameObject Clone (Transform parent, Vector3 shift)
		{
			var copy = new GameObject (name, parent);
			copy.transform.position = transform.position + shift;
			foreach (Component c in components.Skip (1))
				copy.AddComponent (c.Copy ());
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy.transform, shift);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool alive => gameObject;

		public Transform transform => gameObject.transform;
		public Renderer renderer => (Renderer)GetComponent (typeof(Renderer));
		public Collider collider => (Collider)GetComponent (typeof(Collider));
		public Rigidbody rigidbody => (Rigidbody)GetComponent (typeof(Rigidbody));
		public NetworkView networkView => (NetworkView)GetComponent (typeof(NetworkView));
		public GUIText guiText => gameObject.guiText;

		public Component GetComponent (Type type) => gameObject.GetComponent (type);

		internal virtual Component Copy () => (Component)MemberwiseClone ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// A fixed field here that rotation never turns; in Unity forward is worked out from the
		/// rotation.
		/// </summary>
		public Vector3 forward = new Vector3 (0, 0, 1);
		public readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Only direct children by exact name here; Unity's Transform.Find also takes
		/// slash-separated paths.
		/// </summary>
		public Transform Find (string name) => children.FirstOrDefault (c => c.gameObject.name == name);
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine_Auto (IEnumerator routine) => Engine.StartCoroutine (this, routine);

		public static void print (object message) => Console.WriteLine (message);
	}
}
