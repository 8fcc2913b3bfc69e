// Stand-in for the Unity engine: the host's side of it. Scenes are built by the loaders the host
// registers; each frame of a fixed time runs the scripts, their invokes and coroutines, and a
// plain 2D physics of moving circles against boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<(MonoBehaviour, IEnumerator)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string pendingScene;
		static readonly Dictionary<string, Action> loaders = new Dictionary<string, Action>();
		static HashSet<(CircleCollider2D, BoxCollider2D)> contacts = new HashSet<(CircleCollider2D, BoxCollider2D)>();

		public static void RegisterScene(string name, Action build) => loaders[name] = build;

		// The key counts as pressed down during the next frame.
		public static void PressKey(KeyCode key) => keysDown.Add(key);

		// Drops every object, those kept across loads too, as when the game is started anew.
		public static void Reset()
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			contacts.Clear();
			pendingScene = null;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			if (pendingScene != null)
				LoadPendingScene();
			Each(s => !s.awoken, s => { s.awoken = true; s.Send("Awake"); });
			Each(s => s.awoken && !s.started && s.enabled, s => { s.started = true; s.Send("Start"); });
			Physics();
			Each(s => s.started && s.enabled, s => s.Send("Update"));
			foreach (Invocation invocation in invokes.ToList())
			{
				if (invocation.target.Destroyed)
					invokes.Remove(invocation);
				else if (invocation.due <= Time.time + 0.0001f && invokes.Contains(invocation))
				{
					if (invocation.repeat < 0)
						invokes.Remove(invocation);
					invocation.due += invocation.repeat;
					invocation.target.Send(invocation.method);
				}
			}
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.Item1.Destroyed || !coroutine.Item2.MoveNext())
					coroutines.Remove(coroutine);
			keysDown.Clear();
		}

		static void Each(Func<MonoBehaviour, bool> ready, Action<MonoBehaviour> run)
		{
			foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if (!script.Destroyed && script.gameObject.activeInHierarchy && ready(script))
					run(script);
		}

		static void LoadPendingScene()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject o in objects.Where(o => !IsKept(o)).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			loaders[scene]();
		}

		static bool IsKept(GameObject o) => o.kept || o.transform.parent != null && IsKept(o.transform.parent.gameObject);

		static void Physics()
		{
			// Bodies move with no gravity here, unlike Unity, where a Rigidbody2D falls under
			// gravity unless its gravity scale is zero.
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
				body.velocity = body.velocity * Math.Max(0, 1 - body.drag * Time.deltaTime);
			}

			var touching = new HashSet<(CircleCollider2D, BoxCollider2D)>();
			BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
			// Only circles are tested against boxes, and contacts are sent even when neither side
			// has a Rigidbody2D; Unity tests every pair of 2D colliders and sends no contact
			// message unless one of the pair has a Rigidbody2D.
			foreach (CircleCollider2D circle in Object.FindObjectsOfType<CircleCollider2D>())
				foreach (BoxCollider2D box in boxes)
				{
					if (!circle.enabled || !box.enabled)
						continue;
					Vector2 centre = circle.transform.position, boxCentre = box.transform.position;
					Vector2 min = boxCentre - box.size * 0.5f, max = boxCentre + box.size * 0.5f;
					Vector2 point = new Vector2(Math.Clamp(centre.x, min.x, max.x), Math.Clamp(centre.y, min.y, max.y));
					if ((centre - point).magnitude > circle.radius)
						continue;
					touching.Add((circle, box));
					if (contacts.Contains((circle, box)))
						continue;
					if (circle.isTrigger || box.isTrigger)
					{
						Message(circle, "OnTriggerEnter2D", box);
						Message(box, "OnTriggerEnter2D", circle);
						continue;
					}
					Rigidbody2D rigidbody = circle.GetComponent<Rigidbody2D>();
					if (rigidbody != null)
					{
						// Bounces back on the axis it came in on: vertically when it meets the box's top or bottom.
						Vector2 velocity = rigidbody.velocity;
						if (centre.x >= min.x && centre.x <= max.x)
							velocity.y = Math.Abs(velocity.y) * Math.Sign(centre.y - boxCentre.y);
						else
							velocity.x = Math.Abs(velocity.x) * Math.Sign(centre.x - boxCentre.x);
						rigidbody.velocity = velocity;
					}
					Message(circle, "OnCollisionEnter2D", new Collision2D(box, point));
					Message(box, "OnCollisionEnter2D", new Collision2D(circle, point));
				}
			contacts = touching;
		}

		static void Message(Component receiver, string message, object argument)
		{
			foreach (MonoBehaviour script in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
				script.Send(message, argument);
		}
	}
}
