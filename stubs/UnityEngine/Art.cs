// Stand-in for the Unity engine, not the engine itself: camera, GUI, textures, materials, sound and
// animation, with only the members that the scripts in src/ and their host call. Nothing is drawn or
// heard; textures are blank placeholders for the missing art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>An orthographic camera; the main one is the active camera tagged "MainCamera".</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
			}
		}

		/// <summary>
		/// Starts at the camera shifted across its right and up axes by the point's offset from the
		/// screen's centre (the view is 2 x orthographicSize high) and points along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + transform.rotation.Rotate(offset), transform.forward);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		/// <summary>True when the screen point lies in the pixelInset rect.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			return screenPosition.x >= pixelInset.x && screenPosition.x <= pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y <= pixelInset.y + pixelInset.height;
		}
	}

	public static class GUI
	{
		public static int depth;
	}

	public enum EventType
	{
		Repaint
	}

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class Graphics
	{
		/// <summary>Draws nothing.</summary>
		public static void DrawTexture(Rect screenRect, Texture texture, Material mat)
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture mainTexture;

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return floats.TryGetValue(propertyName, out float value) ? value : 0;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Plays nothing; a source counts as playing once played.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AnimationState
	{
		public int layer;
		public float speed = 1;
	}

	/// <summary>Keeps which clips play: playing a clip stops the others on its layer.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly HashSet<string> playing = new HashSet<string>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public bool Play(string animation)
		{
			playing.RemoveWhere(clip => this[clip].layer == this[animation].layer);
			return playing.Add(animation);
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			return playing.Contains(name);
		}
	}

	/// <summary>Editor-only drawing: does nothing.</summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
