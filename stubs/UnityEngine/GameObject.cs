// Stand-in for the Unity engine: a scene object holding components. Awake runs when a script is
// added to an active object, or on the object's first activation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isPrefab;
		Transform _transform;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			if (!prefab)
				Engine.objects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		// Unity 3.x name for activeSelf; setting it is SetActive.
		public bool active
		{
			get { return activeSelf; }
			set { SetActive(value); }
		}

		/// <summary>
		/// Activation here only wakes the object's scripts or stops its coroutines; OnEnable and
		/// OnDisable, which Unity calls on the object's scripts, are never called by this stub.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (isPrefab)
				return;
			if (value)
				Engine.AwakeObject(this);
			else
				Engine.StopCoroutinesOf(this);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.activeSelf && !g.destroyed && g.name == name)
					return g;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component cp = AttachNew(type);
			if (activeSelf && !isPrefab)
				Engine.AwakeComponent(cp);
			return cp;
		}

		internal Component AttachNew(Type type)
		{
			Component cp = (Component)Activator.CreateInstance(type, true);
			cp.gameObject = this;
			components.Add(cp);
			return cp;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component cp in components)
				if (cp is T && !cp.destroyed)
					return (T)cp;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component cp in components)
				if (cp.GetType().Name == type && !cp.destroyed)
					return cp;
			return null;
		}

		// A copy with fresh components of the same types; the copy wakes if it is active.
		internal GameObject Clone(Vector3? position, Quaternion? rotation)
		{
			GameObject g = new GameObject(name + "(Clone)", false);
			g.activeSelf = activeSelf;
			g.transform.position = position ?? transform.position;
			g.transform.rotation = rotation ?? transform.rotation;
			g.transform.localScale = transform.localScale;
			foreach (Component cp in components) {
				if (cp is Transform)
					continue;
				Component n = g.AttachNew(cp.GetType());
				n.CopyFrom(cp);
			}
			if (g.activeSelf)
				Engine.AwakeObject(g);
			return g;
		}
	}
}
