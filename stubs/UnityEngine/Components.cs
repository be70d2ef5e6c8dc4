// Stand-in for the Unity engine: the built-in components that the scripts use. Nothing is drawn
// or heard; each keeps what a person would see or hear, for the player to read.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Screen and world use the same units here.
	/// </summary>
	public class Camera : Component
	{
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class CanvasGroup : Component
	{
		private float groupAlpha = 1f;

		public bool interactable = true;

		public bool blocksRaycasts = true;

		/// <summary>
		/// Held between 0 and 1, as the engine clamps it.
		/// </summary>
		public float alpha
		{
			get { return groupAlpha; }
			set { groupAlpha = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Animator : Component
	{
		/// <summary>
		/// The state playing, or null before the first Play.
		/// </summary>
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// How many particles Emit has sent out.
		/// </summary>
		public int particleCount { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	public class AudioSource : Component
	{
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	/// <summary>
	/// A picture, known here by its name alone.
	/// </summary>
	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
	}
}
