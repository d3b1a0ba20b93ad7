// Stand-in for the Unity engine's scene objects (UnityEngine): objects, game objects found by their name
// now, components, scripts and transforms. A constructed GameObject is in the scene; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }

		/// <summary>
		/// Only a null reference tests false here. In Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return (object)o != null; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject lSource = original as GameObject;
			if (lSource == null) return (Object)original.MemberwiseClone();
			// Only the name, transform and materials are carried over. Unity's Instantiate copies
			// every component, scripts included.
			GameObject lCopy = new GameObject(lSource.name);
			lCopy.transform.position = position;
			lCopy.transform.rotation = rotation;
			lCopy.transform.localScale = lSource.transform.localScale;
			lCopy.renderer.sharedMaterials = lSource.renderer.materials;
			return lCopy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> sScene = new List<GameObject>();
		Renderer mRenderer;
		Animation mAnimation;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			sScene.Add(this);
		}

		public Transform transform { get; private set; }
		/// <summary>
		/// Adds a Renderer on first access, unlike Unity, where the property is null on an object
		/// without one.
		/// </summary>
		public Renderer renderer { get { return mRenderer ?? (mRenderer = (Renderer)AddComponent(typeof(Renderer))); } }
		public Animation animation { get { return mAnimation ?? (mAnimation = (Animation)AddComponent(typeof(Animation))); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject lObj in sScene)
				if (lObj.name == name) return lObj;
			return null;
		}

		public Component AddComponent(Type componentType)
		{
			Component lComponent = (Component)Activator.CreateInstance(componentType);
			lComponent.gameObject = this;
			// Awake and OnEnable are not called. The script only joins the list that Engine.Frame
			// walks, so its Start waits for the next frame.
			if (lComponent is MonoBehaviour) Engine.sBehaviours.Add((MonoBehaviour)lComponent);
			return lComponent;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}
	}

	public class Transform : Component
	{
		Quaternion mRotation = Quaternion.identity;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation { get { return mRotation; } set { mRotation = value; } }
		public Vector3 eulerAngles { get { return mRotation.ToEuler(); } set { mRotation = Quaternion.FromEuler(value); } }

		public void LookAt(Vector3 target)
		{
			double dx = target.x - position.x, dy = target.y - position.y, dz = target.z - position.z;
			double lLength = Math.Sqrt(dx * dx + dy * dy + dz * dz);
			if (lLength == 0) return;
			eulerAngles = new Vector3((float)(-Math.Asin(dy / lLength) * 180 / Math.PI), (float)(Math.Atan2(dx, dz) * 180 / Math.PI), 0);
		}
	}
}
