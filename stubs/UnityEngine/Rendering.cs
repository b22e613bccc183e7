// Stand-in for the Unity engine: textures, movies, materials, renderers, particle systems, cameras and gizmos (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored, and Release below does nothing, since this stub allocates
		/// no render memory.
		/// </summary>
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		public void Release()
		{
		}
	}

	public class MovieTexture : Texture
	{
		static readonly List<MovieTexture> playing = new List<MovieTexture>();
		float elapsed;

		public float duration { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get { return playing.Contains(this); } }

		public void Play()
		{
			if (!playing.Contains(this))
				playing.Add(this);
		}

		public void Stop()
		{
			playing.Remove(this);
			elapsed = 0f;
		}

		/// <summary>
		/// Only playback time is tracked and no frames are decoded, unlike Unity's MovieTexture.
		/// </summary>
		internal static void Tick(float dt)
		{
			foreach (MovieTexture movie in playing.ToArray())
			{
				movie.elapsed += dt;
				if (movie.elapsed < movie.duration)
					continue;
				if (!movie.loop)
					movie.Stop();
				else
					movie.elapsed = movie.duration > 0f ? movie.elapsed % movie.duration : 0f;
			}
		}

		internal static void Reset()
		{
			foreach (MovieTexture movie in playing.ToArray())
				movie.Stop();
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
			floats = new Dictionary<string, float>(source.floats);
			vectors = new Dictionary<string, Vector4>(source.vectors);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		public Color GetColor(string propertyName)
		{
			Color value;
			return colors.TryGetValue(propertyName, out value) ? value : default(Color);
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture value;
			return textures.TryGetValue(propertyName, out value) ? value : null;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 value;
			return offsets.TryGetValue(propertyName, out value) ? value : Vector2.zero;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureScale(string propertyName)
		{
			Vector2 value;
			return scales.TryGetValue(propertyName, out value) ? value : new Vector2(1f, 1f);
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			scales[propertyName] = scale;
		}

		public float GetFloat(string propertyName)
		{
			float value;
			return floats.TryGetValue(propertyName, out value) ? value : 0f;
		}

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public Vector4 GetVector(string propertyName)
		{
			Vector4 value;
			return vectors.TryGetValue(propertyName, out value) ? value : new Vector4();
		}

		public void SetVector(string propertyName, Vector4 value)
		{
			vectors[propertyName] = value;
		}

		public bool HasProperty(string propertyName)
		{
			return colors.ContainsKey(propertyName) || textures.ContainsKey(propertyName) || offsets.ContainsKey(propertyName)
				|| scales.ContainsKey(propertyName) || floats.ContainsKey(propertyName) || vectors.ContainsKey(propertyName);
		}
	}

	public class Renderer : Component
	{
		Material[] slots;

		public bool enabled { get; set; } = true;
		/// <summary>
		/// In Unity, material gives the renderer its own copy and sharedMaterial gives the shared
		/// one. Here both read and write the same slot, and nothing is copied.
		/// </summary>
		public Material material { get { return Slots()[0]; } set { Slots()[0] = value; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return (Material[])Slots().Clone(); } set { slots = (Material[])value.Clone(); } }

		Material[] Slots()
		{
			if (slots == null || slots.Length == 0)
				slots = new Material[1];
			if (slots[0] == null)
				slots[0] = new Material();
			return slots;
		}

		internal override void OnInstantiated()
		{
			if (slots != null)
				slots = Array.ConvertAll(slots, m => m == null ? null : new Material(m));
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position { get; set; }
			public Color32 color { get; set; }
		}

		Particle[] particles = new Particle[0];

		public bool enableEmission { get; set; } = true;
		public bool isPlaying { get; private set; }
		public int particleCount { get { return particles.Length; } }

		public int GetParticles(Particle[] particles)
		{
			int count = Math.Min(particles.Length, this.particles.Length);
			Array.Copy(this.particles, particles, count);
			return count;
		}

		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new Particle[Math.Max(0, Math.Min(size, particles.Length))];
			Array.Copy(particles, this.particles, this.particles.Length);
		}

		public void Play()
		{
			// Play and Stop only set the flag. No particles are emitted or moved, unlike in Unity.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Clear()
		{
			particles = new Particle[0];
		}

		internal override void OnInstantiated()
		{
			particles = (Particle[])particles.Clone();
		}
	}

	public class Camera : Behaviour
	{
		float? aspectValue;

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0.02f);

		public float aspect
		{
			get { return aspectValue ?? (float)Screen.width / Screen.height; }
			set { aspectValue = value; }
		}

		public static Camera main
		{
			get
			{
				foreach (Camera camera in Engine.Active<Camera>())
					if (camera.enabled && camera.gameObject.tag == "MainCamera")
						return camera;
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 direction = ViewportToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position;
			return new Ray(transform.position + direction * nearClipPlane, direction.normalized);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360.0) * position.z;
			Vector3 local = new Vector3((2f * position.x - 1f) * halfHeight * aspect, (2f * position.y - 1f) * halfHeight, position.z);
			return transform.position + transform.TransformDirection(local);
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}
}
