// A stand-in for the part of Unity's API that BOS calls, not Unity: no engine, scene, sound or screen stands behind it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		// the objects that a scene load keeps
		public static List<Object> keptOnLoad = new List<Object>();

		public static void DontDestroyOnLoad (Object target)
		{
			keptOnLoad.Add(target);
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
					return (T)component;
			}
			return null;
		}

		/// <summary>
		/// Unlike Unity, this stub also reaches inactive objects and is silent when no script has
		/// the method. Unity skips inactive objects and, by default, logs an error when there is no
		/// receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (component is MonoBehaviour && method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;

		// moves in the object's own space; the game is 2D, so only the rotation about z turns the move
		public void Translate (Vector3 translation)
		{
			double angle = eulerAngles.z * Math.PI / 180;
			float cos = (float)Math.Cos(angle);
			float sin = (float)Math.Sin(angle);
			position = position + new Vector3(translation.x * cos - translation.y * sin, translation.x * sin + translation.y * cos, translation.z);
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}
	}

	public class Time
	{
		// set by the host before each frame
		public static float deltaTime;
	}

	public class Application
	{
		// the level that LoadLevel last asked for; the host does the load
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}

	public class AudioClip : Object
	{
	}

	// there is no sound device: Play only marks the source as playing
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Collider2D : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}

	// there is no keyboard focus: Select and ActivateInputField have nothing to do
	public class InputField : MonoBehaviour
	{
		public string text = string.Empty;

		public void Select ()
		{
		}

		public void ActivateInputField ()
		{
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
