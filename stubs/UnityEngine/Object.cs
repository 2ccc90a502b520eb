// Stand-in for the Unity engine's object model: objects, game objects with their components and
// transforms, and the messages that Unity calls by name. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static T Instantiate<T> (T original) where T : Object
		{
			var map = new Dictionary<Object, Object> ();
			// Only GameObjects can be copied here, because a Component or ScriptableObject fails
			// the cast; Unity copies those too.
			var copy = copyTree ((GameObject)(Object)original, null, map);
			copy.name += "(Clone)";
			// References inside the copied hierarchy point at the copies, as in Unity.
			foreach (var component in map.Values.OfType<Component> ()) {
				for (var type = component.GetType (); type != typeof(Component); type = type.BaseType) {
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue (component) is Object value && map.TryGetValue (value, out var mapped))
							field.SetValue (component, mapped);
					}
				}
			}
			foreach (var component in map.Values.OfType<MonoBehaviour> ().ToList ())
				Host.send (component, "Awake");
			return (T)(Object)copy;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// The rotation argument is ignored in this stub, while Unity applies it to the copy.
			var copy = Instantiate (original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}

		static GameObject copyTree (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			copy.transform.localScale = original.transform.localScale;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (var component in original.components.Skip (1)) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add (clone);
				map [component] = clone;
			}
			foreach (var child in original.transform.children)
				copyTree (child.gameObject, copy.transform, map);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// Destruction happens at once here, while Unity waits until the current frame's
			// updates are done.
			if (obj is GameObject gameObject) {
				foreach (var child in gameObject.transform.children.ToList ())
					Destroy (child.gameObject);
				gameObject.transform.parent?.children.Remove (gameObject.transform);
				Host.objects.Remove (gameObject);
				gameObject.components.ForEach (c => c.destroyed = true);
			} else if (obj is Component component) {
				component.gameObject.components.Remove (component);
			}
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((target as GameObject) ?? ((Component)target).gameObject).keep = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray<Object> ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T[] GetComponents<T> () => gameObject.GetComponents<T> ();

		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage (methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) => Host.schedule (this, methodName, null, time, -1);

		public void InvokeRepeating (string methodName, float time, float repeatRate) => Host.schedule (this, methodName, null, time, repeatRate);

		public void CancelInvoke (string methodName) => Host.timers.RemoveAll (t => t.owner == this && t.method == methodName);

		public void StartCoroutine (string methodName) => Host.step (this, (System.Collections.IEnumerator)Host.call (this, methodName));

		public static void print (object message) => Debug.Log (message);
	}

	public class ScriptableObject : Object
	{
	}

	public class TextAsset : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool keep;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Host.objects.Add (this);
		}

		public Transform transform => (Transform)components [0];

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// This only sets the flag: unlike in Unity, no OnEnable or OnDisable message is sent.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component
		{
			var component = (T)Activator.CreateInstance (typeof(T), true);
			component.gameObject = this;
			components.Add (component);
			// Awake runs at once here even on an inactive object, while Unity waits until the
			// object first becomes active and also sends OnEnable.
			Host.send (component, "Awake");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public void SendMessage (string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var component in components.ToList ())
				received |= Host.send (component, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>
		/// Only the whole name matches here; Unity also accepts a path such as parent/child.
		/// </summary>
		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (o => o.activeInHierarchy && o.tag == tag).ToArray ();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// Parent rotation and scale are ignored, so the world position is just the sum of
			// local positions, unlike in Unity.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent {
			get => parentTransform;
			set {
				var world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public Transform FindChild (string name) => children.FirstOrDefault (c => c.gameObject.name == name);

		public void Translate (float x, float y, float z) => localPosition = localPosition + new Vector3 (x, y, z);
	}

	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition3D;

		public Vector2 anchoredPosition {
			get => anchoredPosition3D;
			set => anchoredPosition3D = value;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class CreateAssetMenuAttribute : Attribute
	{
		public string menuName;
	}
}
