// Stand-in for the Unity engine's scene objects and components (not the engine: no renderer,
// physics or sound). Only what the scripts and the example call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Acts at once and casts to GameObject, so passing a component throws here. Unity also
		/// removes components and delays destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject go = (GameObject)obj;
			foreach (GameObject child in Host.objects.Where (o => o.transform.parent == go.transform).ToArray ())
				Destroy (child);
			Host.objects.Remove (go);
			go.components.ForEach (c => c.destroyed = true);
			go.destroyed = true;
		}

		/// <summary>
		/// Copies only the top object's components, shallowly and without children, whereas Unity's
		/// Instantiate clones the whole hierarchy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.components.AddRange (source.components.Select (c => c.CloneFor (clone)));
			Host.Awake (clone);
			return clone;
		}

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.Prepend<Object> (o)).OfType<T> ().ToArray ();
		}

		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();

		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GUIText guiText => GetComponent<GUIText> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();
		public AudioSource audio => GetComponent<AudioSource> ();

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponentsInChildren<T> ()
		{
			return Host.objects.Where (o => o.activeInHierarchy && o.IsUnder (transform)).SelectMany (o => o.components).OfType<T> ().ToArray ();
		}

		private bool IsUnder (Transform root)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t == root)
					return true;
			return false;
		}

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray ())
				received |= Host.Call (component, methodName, value);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Matches the name only; Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Host.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();

		public static GameObject[] FindGameObjectsWithTag (string tag) => Host.objects.Where (o => o.activeInHierarchy && o.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public GUITexture guiTexture => gameObject.guiTexture;
		public AudioSource audio => gameObject.audio;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component CloneFor (GameObject owner)
		{
			Component clone = (Component)MemberwiseClone ();
			clone.gameObject = owner;
			return clone;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) => Debug.Log (message);
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		public Vector3 position { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }

		public void SetParent (Transform newParent) => parent = newParent;

		public void Rotate (float x, float y, float z) => eulerAngles = new Vector3 (eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);

		public void Rotate (Vector3 angles) => Rotate (angles.x, angles.y, angles.z);
	}
}
