// Stand-in for the Unity engine: the objects of a scene. Not the engine; only what the fighters
// and the example call.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Builds an empty GameObject named with (Clone) and copies no components, unlike
			// Unity.
			var clon = new GameObject(original.name + "(Clone)");
			clon.transform.position = position;
			clon.transform.rotation = rotation;
			SceneManager.spawned.Add(clon);
			return clon;
		}

		public static void Destroy(Object obj)
		{
			// Removes at once and ignores a component, unlike Unity, which destroys at frame end
			// and accepts components.
			SceneManager.objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		private readonly List<Component> componentes = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(System.Type componentType)
		{
			var componente = (Component)System.Activator.CreateInstance(componentType);
			componente.gameObject = this;
			componentes.Add(componente);
			return componente;
		}

		// Calls the method on each component that has it, private ones included.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var componente in componentes)
			{
				var metodo = componente.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (metodo != null)
				{
					metodo.Invoke(componente, metodo.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Collision
	{
		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
