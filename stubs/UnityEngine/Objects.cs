// A stand-in for the Unity engine, which can't be had here: objects, components and scripts,
// with only the members that the scripts of src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original)
		{
			Transform source = ((GameObject)original).transform;
			return Instantiate(original, source.position, source.rotation);
		}

		// Copies a GameObject with its components and their field values into the loaded scene.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component component in source.components)
				if (!(component is Transform))
					copy.Add(component.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			Host.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool active
		{
			get { return activeSelf; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Calls the method of that name, public or private, on every script of the object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour script)
					Host.Call(script, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject found in Host.Objects)
				if (found.name == name)
					return found;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject found in Host.Objects)
				if (found.tag == tag)
					return found;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// A copy for Instantiate, with the same field values, not yet on any object.
		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		// Runs to the first yield at once; the rest runs in the frame loop.
		public void StartCoroutine(IEnumerator routine)
		{
			StartCoroutine(routine, null);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Call(this, methodName), methodName);
		}

		void StartCoroutine(IEnumerator routine, string methodName)
		{
			Host.Routine started = new Host.Routine { owner = this, body = routine, name = methodName };
			Host.routines.Add(started);
			started.Advance();
		}

		// Stops only this script's coroutines that were started by that name.
		public void StopCoroutine(string methodName)
		{
			foreach (Host.Routine routine in Host.routines)
				if (routine.owner == this && routine.name == methodName)
					routine.done = true;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Keeps a child at its place beside its parent; rotations are kept as Euler angles and do not
	// turn children or translations (src/ moves in world space only).
	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		public Quaternion rotation;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				parentTransform = value;
				position = worldPosition;
			}
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Translate(new Vector3(x, y, z), relativeTo);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Vector3 angles = rotation.eulerAngles + eulerAngles;
			rotation.eulerAngles = new Vector3(angles.x % 360, angles.y % 360, angles.z % 360);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type requiredComponent;

		public RequireComponent(Type requiredComponent)
		{
			this.requiredComponent = requiredComponent;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
