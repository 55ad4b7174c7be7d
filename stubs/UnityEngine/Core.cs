// Stand-in of the engine's object model: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Copy((GameObject)original, position);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		// A later call never postpones an earlier one.
		public static void Destroy(Object obj, float t)
		{
			GameObject go = (GameObject)obj;
			double due = Engine.now + t;
			if (!Engine.destroys.TryGetValue(go, out double old) || due < old)
			{
				Engine.destroys[go] = due;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Engine.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Invoke invoke in Engine.invokes.Where(i => i.target == this && i.method == methodName))
			{
				invoke.dead = true;
			}
			Engine.invokes.RemoveAll(i => i.dead);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		// A new object is in the scene until the host makes it a prefab.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}
	}

	// Positions add up along the parents; rotation and scale don't move the children.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}
}
