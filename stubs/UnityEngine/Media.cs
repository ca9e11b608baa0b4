// Stand-in of the Unity engine's sound, animation, rendering, GUI, terrain, navigation and network parts (not the engine): state only, no output.
using System.Collections.Generic;

namespace UnityEngine
{
	// ---- Sound ----

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;

		bool playing;
		float playTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || playTime < clip.length); }
		}

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			playTime = 0f;
		}

		public void Stop()
		{
			playing = false;
			playTime = 0f;
		}

		/// <summary>
		/// Plays nothing here and leaves isPlaying as it was; Unity's PlayOneShot plays the clip
		/// once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }

		/// <summary>
		/// Does nothing here; Unity creates a temporary source at the position and plays the clip
		/// there.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }

		internal override void EngineTick()
		{
			if (!playing) return;
			playTime += Time.deltaTime;
			if (!isPlaying) playing = false;
		}
	}

	// ---- Animation ----

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public class AnimationState
	{
		public string name { get; set; }
		public AnimationClip clip { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public bool enabled { get; set; }
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		List<AnimationState> states = new List<AnimationState>();

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.enabled) return true;
				return false;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name) return s;
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState { name = newName, clip = clip };
			for (int i = 0; i < states.Count; i++)
			{
				if (states[i].name == newName) { states[i] = state; return; }
			}
			states.Add(state);
		}

		public bool Play()
		{
			if (clip == null) return false;
			AnimationState state = this[clip.name];
			if (state == null)
			{
				AddClip(clip, clip.name);
				state = this[clip.name];
			}
			Start(state, true);
			return true;
		}

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			Start(state, true);
			return true;
		}

		/// <summary>
		/// Switches at once with no fade: the other states on the layer stop, and a state that is
		/// already playing keeps its time; Unity's CrossFade blends the weights over time.
		/// </summary>
		public void CrossFade(string name)
		{
			AnimationState state = this[name];
			if (state == null) return;
			Start(state, !state.enabled);
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Rewind()
		{
			foreach (AnimationState s in states) s.time = 0f;
		}

		// Plays the state and stops the others on its layer.
		void Start(AnimationState state, bool restart)
		{
			foreach (AnimationState s in states)
			{
				if (s != state && s.layer == state.layer && s.enabled)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
			if (restart) state.time = 0f;
			state.enabled = true;
		}

		internal override void EngineTick()
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				float length = s.clip != null ? s.clip.length : 0f;
				if ((mode == WrapMode.Once || mode == WrapMode.Default) && s.time >= length)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}

		internal override void OnCloned()
		{
			base.OnCloned();
			List<AnimationState> copy = new List<AnimationState>();
			foreach (AnimationState s in states)
			{
				copy.Add(new AnimationState
				{
					name = s.name, clip = s.clip, time = s.time, speed = s.speed,
					layer = s.layer, wrapMode = s.wrapMode, enabled = s.enabled
				});
			}
			states = copy;
		}
	}

	// ---- Particles ----

	public class ParticleSystem : Component
	{
		public float emissionRate { get; set; } = 10f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}

	// ---- Rendering ----

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;

		internal Material Copy()
		{
			return new Material { name = name, color = color };
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		Material mat;

		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}

		internal override void OnCloned()
		{
			base.OnCloned();
			if (mat != null) mat = mat.Copy();
		}
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float farClipPlane { get; set; } = 1000f;
	}

	// ---- GUI ----

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";

		Material mat;

		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			Rect inset = pixelInset;
			return new Rect(p.x * Screen.width + inset.x, p.y * Screen.height + inset.y, inset.width, inset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUI
	{
		// Stand-in only: the GUI point (top-left origin) clicked in this frame; cleared after OnGUI.
		public static Vector2? click;

		public static Color color { get; set; } = Color.white;

		public static bool Button(Rect position, string text)
		{
			return click.HasValue && position.Contains(click.Value);
		}

		/// <summary>
		/// Draws nothing in this stub, unlike Unity's GUI.DrawTexture.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { }
	}

	// ---- Terrain and navigation ----

	public class Terrain : MonoBehaviour
	{
		public int lightmapIndex { get; set; }
		public float detailObjectDensity { get; set; } = 1f;
		public int treeMaximumFullLODCount { get; set; } = 50;

		public static Terrain activeTerrain
		{
			get
			{
				foreach (Terrain t in PlayerLoop.FindComponents<Terrain>()) return t;
				return null;
			}
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;

		Vector3 target;
		bool hasTarget;

		public Vector3 destination
		{
			get { return hasTarget ? target : transform.position; }
		}

		/// <summary>
		/// Always returns true, and EngineTick then moves the object straight at the target at
		/// speed, with no path or NavMesh; Unity's agent plans its path on the NavMesh.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasTarget = true;
			return true;
		}

		internal override void EngineTick()
		{
			if (!enabled || !hasTarget) return;
			Vector3 pos = transform.position;
			Vector3 diff = target - pos;
			float dist = diff.magnitude;
			float step = speed * Time.deltaTime;
			if (dist <= step) transform.position = target;
			else if (step > 0f) transform.position = pos + diff * (step / dist);
		}
	}

	// ---- Settings ----

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static float fogDensity { get; set; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
	}

	// ---- Network (local only) ----

	public struct NetworkPlayer
	{
		internal int id;

		internal NetworkPlayer(int id) { this.id = id; }

		public override string ToString() { return id.ToString(); }
	}

	public static class Network
	{
		// Objects each player instantiated (destroyed by DestroyPlayerObjects).
		static readonly List<KeyValuePair<int, Object>> owned = new List<KeyValuePair<int, Object>>();

		public static NetworkPlayer player { get { return new NetworkPlayer(0); } }

		/// <summary>
		/// Only instantiates locally and ignores group; Unity's Network.Instantiate also creates
		/// the object on the connected peers.
		/// </summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate(prefab, position, rotation);
			owned.Add(new KeyValuePair<int, Object>(player.id, copy));
			return copy;
		}

		// Buffered calls are not kept by this stand-in: there are none to remove.
		public static void RemoveRPCs(NetworkPlayer player, int group) { }

		public static void DestroyPlayerObjects(NetworkPlayer player)
		{
			foreach (var r in owned.FindAll(r => r.Key == player.id))
			{
				owned.Remove(r);
				GameObject go = r.Value as GameObject ?? ((Component)r.Value).gameObject;
				if (r.Value) Object.Destroy(go);
			}
		}
	}
}
