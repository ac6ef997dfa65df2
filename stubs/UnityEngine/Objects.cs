// A plain stand-in for the Unity engine: the scene objects and components that src/ uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// The object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// Puts a copy of a GameObject and its components in the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach(Component c in source.components.Skip(1))
			{
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			Engine.objects.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		/// <summary>
		/// Made outside the scene, as a prefab is; the start adds it to Engine.objects.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}
	}

	/// <summary>
	/// Nothing rotates here, so local and world directions are the same.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Send(this, methodName));
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, null, routine);
		}

		/// <summary>
		/// Ends every routine started under that name, also one that restarted itself.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
			Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	public class Animator : Component
	{
		public string clip;

		public void Play(string stateName)
		{
			clip = stateName;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	/// <summary>
	/// A box of one unit by one around its object's position; Engine sends the trigger messages.
	/// </summary>
	public class Collider2D : Component
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class GUISkin : Object
	{
	}
}
