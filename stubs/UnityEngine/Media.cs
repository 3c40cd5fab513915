// Stand-in for Unity's sound, light, particle, render, texture, mesh, camera and text components: data holders
// that keep what the scripts set; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public bool isReadyToPlay = true;
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true, mute;
		public float pitch = 1, volume = 1, pan, panLevel = 1;
		public bool isPlaying;
		/// <summary>Every clip this source played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public void Play() { isPlaying = true; played.Add(clip); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { played.Add(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { played.Add(c); }
		internal protected override void OnCloned() { played = new List<AudioClip>(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public int emitted;
		public void Emit() { emitted++; }
		public void Emit(int count) { emitted += count; }
		public void ClearParticles() { }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; } = 64;
		public virtual int height { get; set; } = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>Whether Camera.main's view holds this renderer (kept by Physics.cs).</summary>
		public bool isVisible;
		internal protected override void OnCloned() { isVisible = false; }
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public Vector2[] uv;
		public int[] triangles;
		public void Clear() { }
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects)
					if (g.tag == "MainCamera" && g.activeInHierarchy && !g.destroyed && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public bool orthographic = true;
		public float orthographicSize = 5;
		/// <summary>
		/// The aspect is read from Screen once, when the camera is made, and then stays fixed here,
		/// while Unity's follows the screen or viewport until a script sets it.
		/// </summary>
		public float aspect = (float)Screen.width / Screen.height;
		public RenderTexture targetTexture;
		/// <summary>How many times the scripts asked this camera to render.</summary>
		public int rendered;
		public void Render() { rendered++; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Play plays nothing and always returns true here, while Unity's returns false when there
		/// is no clip to play.
		/// </summary>
		public bool Play() { return true; }
		public bool Play(string name) { return true; }
	}
}
