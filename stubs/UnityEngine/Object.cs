// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform):
// only the members the game, the example and the tests call, doing what Unity documents for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Both overloads cast the original to GameObject, so passing a component throws
		/// InvalidCastException here. Unity would clone the component's whole GameObject and return
		/// the matching component.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Engine.Clone((GameObject)original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.kept = true;
		}
		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, asset;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.buildingAsset;
			if (!asset) Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == active) return;
			List<MonoBehaviour> scripts = transform.Tree().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>()
				.Where(b => value || b.gameObject.activeInHierarchy).ToList();
			active = value;
			foreach (MonoBehaviour b in scripts)
			{
				if (value) Engine.Wake(b);
				else if (b.awoken && b.enabled) Engine.Message(b, "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string methodName) => Engine.Send(this, methodName, new object[0], true);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, new[] { value }, true);

		static IEnumerable<GameObject> Active => Engine.objects.Where(g => g.activeInHierarchy);
		/// <summary>
		/// Only an exact match on the name is found. Unity also treats a name containing '/' as a
		/// path through the hierarchy, which this stub does not.
		/// </summary>
		public static GameObject Find(string name) => Active.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives null here, and an empty array from
		/// FindGameObjectsWithTag. Unity throws for an undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Active.FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				// Only disabling sends a message. Setting enabled back to true sends no OnEnable
				// here, whereas Unity calls OnEnable when the object is active.
				if (isEnabled && !value && this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Engine.Message(b, "OnDisable");
				isEnabled = value;
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add((this, methodName, Time.time + time));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Resume(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		[SerializeField] internal Vector3 localPos;
		[SerializeField] internal Quaternion localRot = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root => parent == null ? this : parent.root;
		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.SelectMany(c => c.Tree()));

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Vector3 position
		{
			get => parent == null ? localPos : parent.position + parent.rotation * localPos;
			set => localPos = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRot : parent.rotation * localRot;
			set => localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRot = localRot * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
