// Stand-in for the Unity 4 engine, not Unity's code: objects, components and the transform,
// written from what the game's scripts call. The host loop that calls the scripts is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>As in Unity, an object tests false when it is null or destroyed.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Copies a GameObject, its children and its components' fields into a new active object.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; passing a Component throws
			// InvalidCastException, while Unity copies that component's whole object.
			var source = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(source, null, map);
			foreach (var pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// The copy is always made active here, while Unity's copy keeps the original's active
			// state.
			copy.SetActive(true);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, parent == null ? false : source.activeSelf);
			copy.tag = source.tag;
			copy.transform.parent = parent;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components.Where(c => !(c is Transform)))
			{
				var added = (Component)Activator.CreateInstance(component.GetType(), true);
				added.owner = copy;
				copy.components.Add(added);
				map[component] = added;
			}
			foreach (var child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
			for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				// Private fields without SerializeField are copied too, while Unity copies only
				// serialized fields.
				foreach (var field in type.GetFields(flags).Where(f => !f.IsDefined(typeof(NonSerializedAttribute), false)))
				{
					var value = field.GetValue(from);
					if (value is Object reference && map.TryGetValue(reference, out var inCopy))
					{
						value = inCopy;
					}
					field.SetValue(to, value);
				}
			}
		}

		/// <summary>Destroys the object at the end of the frame, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Host.Destroy(obj, t);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		readonly Transform ownTransform;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool active)
		{
			this.name = name;
			activeSelf = active;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			Host.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			var was = activeInHierarchy;
			activeSelf = value;
			if (activeInHierarchy != was)
			{
				Host.ActiveChanged(this, !was);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
			{
				Host.Enable(behaviour);
			}
			return component;
		}

		/// <summary>Calls the named method on every script of this object, private ones too.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			var found = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().Where(c => !c.destroyed).ToArray())
			{
				var method = Host.FindMethod(behaviour.GetType(), methodName);
				if (method != null)
				{
					found = true;
					Host.Call(behaviour, method, value);
				}
			}
			if (!found)
			{
				// Unity logs this as an error; here it is a plain log entry.
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			// A name containing "/" is matched here as a whole name, while Unity treats it as a
			// path through the hierarchy.
			return Host.Live().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.Live().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Live().Where(g => g.tag == tag).ToArray();
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		/// <summary>Unity 4's shortcut for the object's active state.</summary>
		public bool active { get { return owner.active; } set { owner.active = value; } }

		public bool CompareTag(string tag)
		{
			return owner.tag == tag;
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}

		/// <summary>This object's and its active children's components, self first, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			Collect(owner, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			found.AddRange(go.components.OfType<T>().Where(c => !c.destroyed));
			foreach (var child in go.transform.children.Where(t => t.gameObject.activeSelf))
			{
				Collect(child.gameObject, found);
			}
		}

		public void SendMessage(string methodName, object value = null)
		{
			owner.SendMessage(methodName, value);
		}

		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public GUIText guiText { get { return owner.guiText; } }
		public AudioSource audio { get { return owner.audio; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Collider collider { get { return owner.collider; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Camera camera { get { return owner.camera; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
				{
					return;
				}
				isEnabled = value;
				if (this is MonoBehaviour behaviour && owner.activeInHierarchy)
				{
					if (value)
					{
						Host.Enable(behaviour);
					}
					else
					{
						Host.Message(behaviour, "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((System.Collections.IEnumerator)Host.Call(this, Host.FindMethod(GetType(), methodName), null, false));
		}

		/// <summary>Calls the named method after time seconds of game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.Schedule(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Keeps world position, rotation and scale; the parent only places the object in the hierarchy.</summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position)
			{
				rotation = Quaternion.LookRotation(worldPosition - position);
			}
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
	}
}
