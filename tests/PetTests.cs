/*
 * Checks the pet helpers on bare transforms: two rectangle hit tests, collecting children, timed
 * hiding, and the grow and shrink scale animations.
 */
using UnityEngine;
using Xunit;

public class PetTests : EngineTest
{
	[Fact]
	public void CheckHitFindsOverlapsAndCheckHit2FindsTheCentreInside()
	{
		Transform area = Rect(0f, 0f, 100f, 100f);
		Transform overlapping = Rect(60f, 0f, 40f, 40f);
		Transform inside = Rect(30f, -30f, 10f, 10f);
		Transform apart = Rect(200f, 0f, 40f, 40f);
		// checkHit counts any overlap, containment included; checkHit2 needs the second
		// rectangle's centre inside the first.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { pet.checkHit(area, overlapping), pet.checkHit(area, inside), pet.checkHit(area, apart) });
		Assert.Equal(new[] { 0, 1, 0 }, new[] { pet.checkHit2(area, overlapping), pet.checkHit2(area, inside), pet.checkHit2(area, apart) });

		// The rectangle is the size times the scale.
		area.localScale = new Vector3(0.5f, 0.5f, 1f);
		// At half scale, area no longer reaches overlapping and no longer holds the centre of
		// inside.
		Assert.Equal(0, pet.checkHit(area, overlapping));
		Assert.Equal(0, pet.checkHit2(area, inside));
	}

	[Fact]
	public void GetObjectPutsTheFirstChildrenInOrder()
	{
		GameObject parent = new GameObject("Parent");
		Transform[] children = { Rect(0f, 0f, 1f, 1f), Rect(0f, 0f, 1f, 1f), Rect(0f, 0f, 1f, 1f) };
		foreach (Transform child in children)
		{
			child.parent = parent.transform;
		}
		Transform[] items = new Transform[3];
		// Only the first two children are copied, in child order, and the last slot stays null.
		pet.getObject(parent, items, 2);
		Assert.Equal(new[] { children[0], children[1], null }, items);
	}

	[Fact]
	public void TimeVisiHidesOnlyAfterItsTime()
	{
		Transform done = Rect(0f, 0f, 10f, 10f);
		done.gameObject.AddComponent<MonoBehaviour>().StartCoroutine(pet.timeVisi(1f, done));
		// It is still opaque at 0.6 s; by 1.2 s, past the 1 s time, alpha is 0.
		Engine.Frame(0.6f);
		Assert.Equal(1f, done.GetComponent<CanvasGroup>().alpha);
		Engine.Frame(0.6f);
		Assert.Equal(0f, done.GetComponent<CanvasGroup>().alpha);
	}

	[Fact]
	public void ReScaleGrowsFromZeroAndReScale2ShrinksToZeroOverTheirTime()
	{
		GameObject bin = new GameObject("Bin");
		bin.transform.localScale = new Vector3(2f, 2f, 1f);
		// reScale drops to 0 and grows back to the 2 the object had: 1 at 0.5 s, and 2 by 1.5 s.
		pet.reScale(bin, 1f);
		Assert.Equal(0f, bin.transform.localScale.x);
		Engine.Frame(0.5f);
		Assert.Equal(1f, bin.transform.localScale.x, 3);
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.Equal(2f, bin.transform.localScale.x, 3);

		// reScale2 shrinks from the current 2 to 0 over its 1 s, passing 1 halfway.
		pet.reScale2(bin, 1f);
		Engine.Frame(0.5f);
		Assert.Equal(1f, bin.transform.localScale.x, 3);
		Engine.Frame(0.5f);
		Assert.Equal(0f, bin.transform.localScale.x, 3);
	}
}
