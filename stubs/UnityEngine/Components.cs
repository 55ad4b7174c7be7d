// Stand-in of the engine's built-in components and UI: plain state, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	// Animations are not drawn here: triggers and flags are taken and dropped.
	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
		}

		public void SetBool(string name, bool value)
		{
		}
	}

	// Playing a sound prints the clip's name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (enabled)
			{
				Console.WriteLine("sound: " + clip.name);
			}
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	// A box around its object's position, solid or a trigger.
	public class Collider2D : Behaviour
	{
		public float width, height;
		public bool isTrigger;
	}

	// Marks a body; ground is the height it falls back to.
	public class Rigidbody2D : Component
	{
		internal float? ground;
		internal float lastX;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Slider : Behaviour
	{
		public float value;
		public float maxValue = 1;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}
}
