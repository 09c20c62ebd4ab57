// Stand-in for Unity's engine: rendering, particles, light, audio, animation, text, navigation, camera and
// network components as plain state that the scripts set and read. Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
		/// <summary>
		/// This stub ignores the property name and always writes mainTextureOffset; Unity sets the
		/// offset of the named texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] bool own;

		public Material sharedMaterial { get { return shared; } set { shared = value; own = false; } }
		public Material material
		{
			get
			{
				if (shared != null && !own) { shared = new Material(shared) { name = shared.name + " (Instance)" }; own = true; }
				return shared;
			}
			set { shared = value; own = false; }
		}

		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				// Unity's isVisible is true when any camera renders the bounds; this stub only
				// tests that the position lies in front of Camera.main.
				return enabled && cam != null && Vector3.Dot(transform.position - cam.transform.position, cam.transform.forward) > 0;
			}
		}
	}

	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;
		public float emissionRate = 10, startLifetime = 5;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Plays no sound; isPlaying only records whether a clip is set.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length;
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, length = clip.length }); }
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			// Other states stay enabled here, while Unity's Play stops the other animations in the
			// same layer.
			s.enabled = true;
			return true;
		}

		internal override void Tick()
		{
			foreach (AnimationState s in states.Where(s => s.enabled))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length && s.speed > 0) { s.enabled = false; s.time = 0; }
				if (s.time <= 0 && s.speed < 0) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
	}

	public class NetworkView : Behaviour
	{
		public bool isMine { get { return true; } }
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, farClipPlane = 1000;

		public static Camera main
		{
			get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		public static Camera mainCamera { get { return main; } }

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = new Vector3((2 * position.x / Screen.width - 1) * TanHalf * Aspect, (2 * position.y / Screen.height - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}
}
