// Stand-in for the Unity engine (no Unity runs here): objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool Destroyed => destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Alive(Object o) => !(o is null) && !o.Destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object =>
			Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This sets only the flag, unlike Unity, which also calls OnEnable or OnDisable on the
		/// object's scripts when their state changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string value) => tag == value;

		/// <summary>
		/// No message is sent to the new component here, unlike Unity, which calls Awake on a
		/// script inside AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Destroyed => gameObject.destroyed;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public bool CompareTag(string value) => gameObject.CompareTag(value);
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });

		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add((this, routine));
		}

		// Unity calls a script's messages whatever their access, also those declared in a base class.
		internal void Send(string methodName, object argument = null)
		{
			var key = (GetType(), methodName, argument?.GetType());
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = FindMessage(key.Item1, methodName, key.Item3);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
		}

		static readonly Dictionary<(Type, string, Type), MethodInfo> messages = new Dictionary<(Type, string, Type), MethodInfo>();

		static MethodInfo FindMessage(Type type, string methodName, Type argumentType)
		{
			for (; type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == methodName && (m.GetParameters().Length == 0 ||
						argumentType != null && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(argumentType)));
				if (method != null)
					return method;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		Vector3 m_Position;
		Transform m_Parent;
		readonly List<Transform> children = new List<Transform>();

		// Children follow their parent wherever it goes.
		public Vector3 position
		{
			get => m_Position;
			set
			{
				Vector3 delta = value - m_Position;
				m_Position = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}

		public Transform parent
		{
			get => m_Parent;
			set
			{
				m_Parent?.children.Remove(this);
				m_Parent = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// This matches a direct child by exact name only, unlike Unity's Transform.Find, which
		/// also accepts a path of names separated by '/'.
		/// </summary>
		public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);
	}
}
