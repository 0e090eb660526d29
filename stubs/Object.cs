// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): plain objects in a tree that Engine.cs runs frame by frame. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// Copies the object of the given component with its children and components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component source = (Component) original;
			// Unlike Unity, components are shallow copies: fields pointing at objects inside the
			// original still point there rather than into the copy, and lists and arrays are
			// shared with it.
			GameObject copy = source.gameObject.Copy(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy.components[source.gameObject.components.IndexOf(source)];
		}

		public static void Destroy(Object obj)
		{
			// Unlike Unity, only a GameObject can be destroyed here (a component fails the cast),
			// and it leaves the level at once rather than at the end of the frame.
			GameObject gameObject = (GameObject) obj;
			if (gameObject.transform.parent == null)
				Engine.roots.Remove(gameObject);
			else
				gameObject.transform.parent.children.Remove(gameObject.transform);
			gameObject.destroyed = true;
		}

		internal Object Clone()
		{
			return (Object) MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		bool activeSelfValue = true;
		public string tag = "Untagged";

		// A new object stands at the root of the loaded level.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Transform transform
		{
			get { return (Transform) components[0]; }
		}

		public bool activeSelf
		{
			get { return activeSelfValue; }
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			// Unlike Unity, changing the active state sends no OnEnable or OnDisable.
			activeSelfValue = value;
		}

		// Public GUIStyle fields get an instance named after the field, as the engine's serializer gives one.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				if (field.FieldType == typeof(GUIStyle) && !field.IsStatic)
					field.SetValue(component, new GUIStyle { name = field.Name });
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T) component;
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.All())
			{
				if (gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			}
			return null;
		}

		internal GameObject Copy(string copyName)
		{
			GameObject copy = new GameObject(copyName);
			copy.tag = tag;
			copy.activeSelfValue = activeSelfValue;
			copy.transform.rotation = transform.rotation;
			foreach (Component component in components)
			{
				if (component is Transform)
					continue;
				Component clone = (Component) component.Clone();
				clone.gameObject = copy;
				MonoBehaviour behaviour = clone as MonoBehaviour;
				if (behaviour != null)
					behaviour.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.Copy(child.name).transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				bool wasEnabled = enabledValue;
				enabledValue = value;
				// Unity also sends OnDisable when a script is disabled; this stub sends nothing
				// then.
				if (value && !wasEnabled && gameObject.activeInHierarchy)
					Engine.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, at = Engine.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(call => call.owner == this && call.method == methodName);
		}

		// Runs the routine up to its first yield, then on in the frames after.
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}

		// Starts the routine by name, so that StopCoroutine can stop it by the same name.
		public void StartCoroutine(string methodName, object value)
		{
			Engine.Resume(new Engine.Routine { owner = this, name = methodName, body = (IEnumerator) Engine.Send(this, methodName, value) });
		}

		// Stops only coroutines started by that name; StartCoroutine(IEnumerator) gives none a name.
		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class Transform : Component
	{
		internal Vector3 localPosition;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Quaternion rotation;

		// Children follow their parent's position; a rotation stays the object's own.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Moved under another parent, an object keeps its place.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 place = position;
				if (parentTransform == null)
					Engine.roots.Remove(gameObject);
				else
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value == null)
					Engine.roots.Add(gameObject);
				else
					value.children.Add(this);
				position = place;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Vector3 forward
		{
			get
			{
				// Only the yaw is used, so pitch and roll never tilt forward, unlike Unity.
				double yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float) Math.Sin(yaw), 0f, (float) Math.Cos(yaw));
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 angles = rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle);
			// Unity's Rotate turns in local space by composing rotations; here the Euler angles
			// are simply added.
			rotation.eulerAngles = new Vector3(angles.x % 360f, angles.y % 360f, angles.z % 360f);
		}
	}
}
