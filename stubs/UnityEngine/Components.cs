// Stand-in for the Unity engine: the components and assets the scripts use. There is no renderer:
// animations and sounds say on the console what played, textures stay blank.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p) =>
			new Vector3(transform.position.x + (p.x - Screen.width / 2f) * UnitsPerPixel, transform.position.y + (p.y - Screen.height / 2f) * UnitsPerPixel);

		public Vector3 WorldToScreenPoint(Vector3 p) =>
			new Vector3((p.x - transform.position.x) / UnitsPerPixel + Screen.width / 2f, (p.y - transform.position.y) / UnitsPerPixel + Screen.height / 2f);
	}

	public class Animation : Behaviour
	{
		public float length = 1;    // Seconds the clip plays
		float end = float.MinValue;

		/// <summary>
		/// Here isPlaying is true for length seconds after Play, and no clip is played; Unity's
		/// Animation plays its clips and reports whether one is still running.
		/// </summary>
		public bool isPlaying => Time.time < end;

		public void Play()
		{
			Debug.Log("[Animation] " + name);
			end = Time.time + length;
		}

		public void Stop() => end = float.MinValue;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Debug.Log("[Sound] " + clip.name + (loop ? " (loop)" : ""));
		/// <summary>
		/// volumeScale is ignored here, while Unity scales the one-shot's loudness by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Debug.Log("[Sound] " + clip.name);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;          // Linear drag: the share of the speed lost each second
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
	}

	public class Collision2D
	{
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;
		public ContactPoint2D[] contacts { get; }

		internal Collision2D(Collider2D other, Vector2 point)
		{
			collider = other;
			contacts = new[] { new ContactPoint2D { point = point } };
		}
	}

	// 3D physics is not simulated: these exist as types only.
	public class Collider : Component { }
	public struct ContactPoint { public Vector3 point; }
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}
	public class ParticleSystem : Component { }

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		// Nothing is rendered here, so the pixels read stay blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
