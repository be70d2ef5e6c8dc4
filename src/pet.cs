using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's shared state and helpers: the levels done, the sound flags, and the calls that
/// show, hide, animate, scale and hit-test the scene's objects. The objects that Visible, Enable
/// and Drag touch carry a CanvasGroup: its alpha shows them, blocksRaycasts and interactable let
/// them take input.
/// </summary>
[Serializable]
public class pet
{
	/// <summary>
	/// Level[i] is 1 once level i + 1 is done.
	/// </summary>
	public static int[] Level = new int[4];

	/// <summary>
	/// Sound effects on.
	/// </summary>
	public static bool musicStat = true;

	/// <summary>
	/// Background music on.
	/// </summary>
	public static bool bgStat = true;

	/// <summary>
	/// Shows or hides t; whether it takes input stays as it is.
	/// </summary>
	public static void Visible(Transform t, bool on)
	{
		t.GetComponent<CanvasGroup>().alpha = on ? 1f : 0f;
	}

	/// <summary>
	/// Shows t and lets it take input, or hides it and stops its input.
	/// </summary>
	public static void Enable(Transform t, bool on)
	{
		Visible(t, on);
		TakeInput(t, on);
	}

	/// <summary>
	/// Lets t take taps and drags and shows it; off stops its input but leaves it shown.
	/// </summary>
	public static void Drag(Transform t, bool on)
	{
		if (on)
		{
			Visible(t, true);
		}
		TakeInput(t, on);
	}

	public static void Animate(Animator animator, string state)
	{
		animator.Play(state);
	}

	/// <summary>
	/// Puts the parent's first n children, in order, into items[0] to items[n - 1].
	/// </summary>
	public static void getObject(GameObject parent, Transform[] items, int n)
	{
		for (int i = 0; i < n; i++)
		{
			items[i] = parent.transform.GetChild(i);
		}
	}

	/// <summary>
	/// obj pops in: its scale grows from zero to its full size over that many seconds.
	/// </summary>
	public static void reScale(GameObject obj, float seconds)
	{
		Scale(obj, 0f, 1f, seconds);
	}

	/// <summary>
	/// obj shrinks from its full size to zero over that many seconds.
	/// </summary>
	public static void reScale2(GameObject obj, float seconds)
	{
		Scale(obj, 1f, 0f, seconds);
	}

	/// <summary>
	/// 1 when b's rectangle overlaps a's, else 0.
	/// </summary>
	public static int checkHit(Transform a, Transform b)
	{
		Vector3 halfA = HalfSize(a);
		Vector3 halfB = HalfSize(b);
		bool overlaps = Math.Abs(a.position.x - b.position.x) < halfA.x + halfB.x && Math.Abs(a.position.y - b.position.y) < halfA.y + halfB.y;
		return overlaps ? 1 : 0;
	}

	/// <summary>
	/// 1 when b's centre lies inside a's rectangle, else 0.
	/// </summary>
	public static int checkHit2(Transform a, Transform b)
	{
		Vector3 halfA = HalfSize(a);
		bool inside = Math.Abs(a.position.x - b.position.x) <= halfA.x && Math.Abs(a.position.y - b.position.y) <= halfA.y;
		return inside ? 1 : 0;
	}

	/// <summary>
	/// Plays, or stops, the AudioSource on obj.
	/// </summary>
	public static void Sound(GameObject obj, bool on)
	{
		AudioSource source = obj.GetComponent<AudioSource>();
		if (on)
		{
			source.Play();
		}
		else
		{
			source.Stop();
		}
	}

	public static void changeSprite(Transform t, Sprite sprite)
	{
		t.GetComponent<Image>().sprite = sprite;
	}

	/// <summary>
	/// Waits that many seconds, then hides t.
	/// </summary>
	public static IEnumerator timeVisi(float seconds, Transform t)
	{
		yield return new WaitForSeconds(seconds);
		Visible(t, false);
	}

	private static void TakeInput(Transform t, bool on)
	{
		CanvasGroup group = t.GetComponent<CanvasGroup>();
		group.blocksRaycasts = on;
		group.interactable = on;
	}

	/// <summary>
	/// A rectangle is the RectTransform's size times its scale, centred on its position.
	/// </summary>
	private static Vector3 HalfSize(Transform t)
	{
		Vector2 size = t.GetComponent<RectTransform>().sizeDelta;
		return new Vector3(size.x * t.localScale.x / 2f, size.y * t.localScale.y / 2f, 0f);
	}

	private static void Scale(GameObject obj, float from, float to, float seconds)
	{
		Scaler scaler = obj.GetComponent<Scaler>();
		if (scaler == null)
		{
			scaler = obj.AddComponent<Scaler>();
			scaler.full = obj.transform.localScale;
		}
		scaler.from = from;
		scaler.to = to;
		scaler.seconds = seconds;
		scaler.elapsed = 0f;
		obj.transform.localScale = scaler.full * from;
	}

	/// <summary>
	/// Moves its object's scale from one share of its full size to another, frame by frame.
	/// </summary>
	private class Scaler : MonoBehaviour
	{
		public Vector3 full;
		public float from;
		public float to;
		public float seconds;
		public float elapsed;

		private void Update()
		{
			if (elapsed >= seconds)
			{
				return;
			}
			elapsed += Time.deltaTime;
			float share = Math.Min(elapsed / seconds, 1f);
			transform.localScale = full * (from + (to - from) * share);
		}
	}
}
