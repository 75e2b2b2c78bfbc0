// Stand-in for the Unity engine: components and the built-in ones the game uses (transform,
// renderer, camera, text mesh, legacy particle emitter, audio source).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return _gameObject.transform; } }
		public Camera camera { get { return _gameObject.camera; } }

		internal override bool IsGone { get { return destroyed || ReferenceEquals(_gameObject, null) || _gameObject.destroyed; } }

		// Called on a fresh component of a copied object, with the original's component.
		internal virtual void CopyFrom(Component original) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	// No parenting: local values are the world values.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		Vector3 euler;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Quaternion rotation
		{
			get { return Quaternion.Euler(euler); }
			set { euler = value.eulerAngles; }
		}

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;

		public Material material
		{
			get {
				if (_material == null)
					_material = new Material();
				return _material;
			}
			set { _material = value; }
		}

		public Material[] materials
		{
			get { return new Material[] { material }; }
			set { material = value[0]; }
		}

		internal override void CopyFrom(Component original)
		{
			Renderer r = (Renderer)original;
			enabled = r.enabled;
			_material = new Material(r.material);
		}
	}

	public class MeshRenderer : Renderer { }

	// Orthographic, one world unit per screen pixel, the screen centre on the camera's position.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get {
				foreach (GameObject g in Engine.objects) {
					if (!g.activeSelf || g.destroyed)
						continue;
					Camera cam = g.GetComponent<Camera>();
					if (cam != null && cam.enabled)
						return cam;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 cp = transform.position;
			return new Vector3(cp.x + p.x - Screen.width / 2, cp.y + p.y - Screen.height / 2, cp.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 cp = transform.position;
			return new Vector3(p.x - cp.x + Screen.width / 2, p.y - cp.y + Screen.height / 2, p.z - cp.z);
		}

		internal override void CopyFrom(Component original)
		{
			Camera cam = (Camera)original;
			enabled = cam.enabled;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";

		internal override void CopyFrom(Component original) { text = ((TextMesh)original).text; }
	}

	public struct Particle
	{
		public Vector3 position;
		public Vector3 velocity;
		public float energy;
	}

	// Legacy particle emitter: while its object is active and emit is on, it sends out a burst of
	// particles from its origin (local space); they fly out and die, and a new burst follows.
	public class ParticleEmitter : Component
	{
		const int C_BURST_N = 8;
		const float C_SPEED_F = 120f;
		const float C_ENERGY_F = 0.5f;

		public bool emit = true;
		List<Particle> list = new List<Particle>();

		public int particleCount { get { return list.Count; } }

		public Particle[] particles { get { return list.ToArray(); } }

		public void ClearParticles() { list.Clear(); }

		public void Emit()
		{
			for (int i = 0; i < C_BURST_N; i++) {
				double a = 2 * Math.PI * (i + 0.5) / C_BURST_N;
				Particle p = new Particle();
				p.velocity = new Vector3((float)Math.Cos(a) * C_SPEED_F, (float)Math.Sin(a) * C_SPEED_F, 0);
				p.energy = C_ENERGY_F;
				list.Add(p);
			}
		}

		internal void Simulate(float dt)
		{
			for (int i = list.Count - 1; i >= 0; i--) {
				Particle p = list[i];
				p.energy -= dt;
				if (p.energy <= 0) {
					list.RemoveAt(i);
					continue;
				}
				p.position = p.position + p.velocity * dt;
				list[i] = p;
			}
			if (emit && list.Count == 0)
				Emit();
		}

		internal override void CopyFrom(Component original) { emit = ((ParticleEmitter)original).emit; }
	}

	// Plays nothing audible: it keeps the state (clip, volume, playing) that the dump shows.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;
		float time_f;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			time_f = 0;
		}

		public void Pause() { playing = false; }

		public void Stop()
		{
			playing = false;
			time_f = 0;
		}

		internal void Advance(float dt)
		{
			if (!playing)
				return;
			time_f += dt;
			if (time_f >= clip.length) {
				if (loop)
					time_f = 0;
				else
					playing = false;
			}
		}

		internal override void CopyFrom(Component original)
		{
			AudioSource a = (AudioSource)original;
			clip = a.clip;
			volume = a.volume;
			loop = a.loop;
		}
	}
}
