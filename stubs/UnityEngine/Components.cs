// Stand-in for the Unity engine (not rebuilt): the components, assets and services the game's
// scripts use. They keep the state the scripts read; nothing is rendered, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public class AudioSource : Behaviour
	{
		float startsAt = float.MaxValue;
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool isPlaying => Engine.realTime >= startsAt;
		public void Play () => PlayDelayed (0);
		public void PlayDelayed (float delay) => startsAt = Engine.realTime + delay;
		public void PlayOneShot (AudioClip clip, float volumeScale) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
		public void SetBool (string name, bool value) => bools [name] = value;
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) => playing == name;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material instance;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material {
			get => instance ??= new Material ();
			set => instance = value;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class RenderSettings
	{
		public static float ambientIntensity { get; set; }
		public static bool fog { get; set; }
		public static Material skybox { get; set; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public float mass { get; set; } = 1;
		public Vector3 velocity { get; set; }

		/// <summary>A force over one physics step of 0.02 s.</summary>
		public void AddForce (Vector3 force)
		{
			if (!isKinematic) {
				velocity += force / mass * 0.02f;
			}
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera on the first active object tagged "MainCamera".</summary>
		public static Camera main => Engine.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled);
	}

	public class Collider : Component
	{
	}

	/// <summary>A contact the host delivers with SendMessage("OnCollisionEnter", collision).</summary>
	public class Collision
	{
		public Collision (GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
	}

	public class ParticleSystem : Component
	{
	}

	public static class Handheld
	{
		public static void Vibrate () => Console.WriteLine ("Handheld.Vibrate");
	}

	public static class GUI
	{
		public static Color color { get; set; }
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public class SerializeField : Attribute
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}
