// Stand-in for Unity's built-in components: Camera, AudioSource, Animation, particles, Rigidbody,
// Collider and CharacterController, and the Android bridge. Nothing is rendered, heard or simulated;
// each keeps the state its callers read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor;
		public float farClipPlane = 1000;

		/// <summary>The first active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c && go.activeInHierarchy && go.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		/// <summary>Plain mapping: one pixel per unit along the camera's own axes, centred on an 800 x 480
		/// screen; z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x + 400, local.y + 240, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation * new Vector3(p.x - 400, p.y - 240, p.z);
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public sealed class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public sealed class Animation : Behaviour
	{
		/// <summary>The clip names set in the inspector; the first is the default clip.</summary>
		public string[] clips = new string[0];
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>Null for a clip the animation doesn't have.</summary>
		public AnimationState this[string clip]
		{
			get
			{
				if (Array.IndexOf(clips, clip) < 0) return null;
				if (!states.TryGetValue(clip, out AnimationState s)) states[clip] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying => playing != null;
		public bool IsPlaying(string clip) => playing == clip;
		public bool Play() => Play(clips.Length > 0 ? clips[0] : null);

		public bool Play(string clip)
		{
			if (Array.IndexOf(clips, clip) < 0) return false;
			playing = clip;
			return true;
		}

		public void Stop() => playing = null;
	}

	/// <summary>Counts the particles it was asked to emit.</summary>
	public sealed class ParticleSystem : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) => particleCount += count;
	}

	/// <summary>Counts the particles it was asked to emit.</summary>
	public sealed class ParticleEmitter : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) => particleCount += count;
	}

	/// <summary>No solver: a force moves a body that is not kinematic by force·dt² at once.</summary>
	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public void WakeUp() { }
		public void AddForce(Vector3 force)
		{
			if (!isKinematic) transform.position += force * Time.deltaTime * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>The ground is the plane y = 0: a move stops there, and isGrounded is true on it.</summary>
	public sealed class CharacterController : Collider
	{
		public bool isGrounded => transform.position.y <= 0.001f;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
		}
	}

	/// <summary>Device stand-in: prints each call it is given.</summary>
	public class AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
		public void CallStatic(string methodName, params object[] args) =>
			Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		public override string ToString() => className;
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
