// Stand-in for the Unity engine (not rebuilt): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the members the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }

		static bool IsNull (Object o) => ReferenceEquals (o, null) || o.destroyed;
		public static implicit operator bool (Object o) => !IsNull (o);
		public static bool operator == (Object a, Object b) => IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => other is Object o && this == o;
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>Clones the GameObject (or the component's GameObject) with its children and components.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = source.Clone (null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is GameObject) {
				return copy as T;
			}
			return copy.components [source.components.IndexOf (original as Component)] as T;
		}

		/// <summary>Removes a GameObject with its children, or a component, at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			if (obj) {
				Engine.toDestroy.Add (obj);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive (value); }

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		/// <summary>
		/// Only sets the flag; unlike Unity, no OnEnable or OnDisable runs here.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake or OnEnable runs inside this call, unlike Unity, where they run before
			// AddComponent returns.
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		/// <summary>
		/// Any tag string is simply compared here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);

		/// <summary>Calls the method on every behaviour of this object that has it, private ones too.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Where (c => !(c is Transform))) {
				Component clone = component.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.Clone (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		/// <summary>
		/// A shallow memberwise copy: fields that point at objects in the cloned hierarchy still
		/// point at the source's objects, whereas Unity's Instantiate remaps them to the copies.
		/// </summary>
		internal virtual Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy ();
			copy.awoken = copy.started = false;
			return copy;
		}

		/// <summary>Calls the method by name after the given scaled seconds.</summary>
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.time + time));

		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Engine.Call (this, methodName, null));

		/// <summary>
		/// Writes to standard output, whereas Unity's print logs through Debug.Log.
		/// </summary>
		public static void print (object message) => Console.WriteLine (message);
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root => parent == null ? this : parent.root;

		public Transform GetChild (int index) => children [index];

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 1e-10f) {
				rotation = Quaternion.LookRotation (direction, Vector3.up);
			}
		}

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}
}
