// Stand-in for Unity's input, camera, physics queries, colliders, audio and sprites: state only,
// with no solver, renderer or mixer. Contacts come from the host (Host.contact).
using System;
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount;
		internal static bool down, held, up;

		/// <summary>
		/// Only button 0 is answered in this stub, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => button == 0 && down;

		public static bool GetMouseButtonUp (int button) => button == 0 && up;

		public static bool GetMouseButton (int button) => button == 0 && held;
	}

	// A fixed 1280 x 720 screen that shows 10 world units from bottom to top, centred on 0.
	public class Camera : Behaviour
	{
		const float width = 1280, height = 720, pixelsPerUnit = 72;

		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) => new Vector3 ((position.x - width / 2) / pixelsPerUnit, (position.y - height / 2) / pixelsPerUnit, position.z);

		public Vector3 WorldToScreenPoint (Vector3 position) => new Vector3 (position.x * pixelsPerUnit + width / 2, position.y * pixelsPerUnit + height / 2, position.z);

		public Vector3 ScreenToViewportPoint (Vector3 position) => new Vector3 (position.x / width, position.y / height, position.z);

		public Ray ScreenPointToRay (Vector3 position) => new Ray (ScreenToWorldPoint (position), new Vector3 (0, 0, 1));
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint (Vector2 point) => (Collider2D)Host.colliderAt (point, true);
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			// Only the ray's origin is tested against the boxes in this stub, unlike Unity, which
			// finds colliders anywhere along the ray's direction.
			var hit = Host.colliderAt (ray.origin, false);
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}

	// A collider is the box of its size around its object, scaled with it.
	public class Collider : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);

		/// <summary>
		/// Every collider, a PolygonCollider2D included, is tested as this box in this stub, unlike
		/// Unity, which uses each collider's own shape.
		/// </summary>
		internal bool holds (Vector3 point)
		{
			Vector3 centre = transform.position, scale = transform.localScale;
			return Math.Abs (point.x - centre.x) <= Math.Abs (size.x * scale.x) / 2 && Math.Abs (point.y - centre.y) <= Math.Abs (size.y * scale.y) / 2;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class Collider2D : Collider
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play () => PlayOneShot (clip);

		public void PlayOneShot (AudioClip clip) => Debug.Log ("play " + clip?.name + (AudioListener.volume > 0 ? "" : " (muted)"));
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// Stand-in for the device: records the intent that the scripts build and prints it when an
	// activity is started with it.
	public class AndroidJavaObject
	{
		protected readonly string description;
		string calls = "";

		public AndroidJavaObject (string className, params object[] args)
		{
			description = className;
		}

		public T Call<T> (string methodName, params object[] args)
		{
			calls += " " + methodName + "(" + string.Join (", ", args) + ")";
			return (T)(object)this;
		}

		public void Call (string methodName, params object[] args) => Debug.Log (description + "." + methodName + " " + string.Join (", ", args));

		public override string ToString () => description + calls;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T GetStatic<T> (string fieldName) => (T)(typeof(T) == typeof(string) ? (object)(description + "." + fieldName) : new AndroidJavaObject (description + "." + fieldName));

		public T CallStatic<T> (string methodName, params object[] args) => (T)(object)new AndroidJavaObject (description + "." + methodName + "(" + string.Join (", ", args) + ")");
	}
}
