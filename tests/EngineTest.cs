using UnityEngine;
using Xunit;

// The engine stand-in and pet hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty engine and the game's flags as a fresh install has them.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
		pet.Level = new int[4];
		pet.musicStat = true;
		pet.bgStat = true;
	}

	protected static Transform Rect(float x, float y, float width, float height)
	{
		RectTransform rect = (RectTransform) new GameObject("Rect").transform;
		rect.position = new Vector3(x, y, 0f);
		rect.sizeDelta = new Vector2(width, height);
		rect.gameObject.AddComponent<CanvasGroup>();
		return rect;
	}
}
