/*
 * Runs a cleaning level in five stages, each driven by drag callbacks. First the player drags
 * items onto Hit until 13 have landed. Next comes the duster over the Dust2 patches, then the
 * spray, then the towel over the Dust and water patches, and last the mob over waterDust. Each
 * stage ends by disabling its own button in Btns and enabling the next. The field time holds each
 * stage's 0–1 progress, so setSpray, setTowel and setMob must zero it before their drags. Clicking
 * two redo items finishes the level through endGame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class Level1 : MonoBehaviour
{

	public Transform[] pItems;

	public Transform[] dItems;

	public Transform[] wItems;

	public GameObject pBound;

	public GameObject dBound;

	public GameObject wBound;

	public Animator tray;

	public Transform dustbin;

	/// <summary>
	/// Index of the item being dragged, set by bDragItem. It indexes dItems, wItems and pItems in
	/// parallel, so those arrays must line up.
	/// </summary>
	public int ex = 0;

	/// <summary>
	/// Successful drops so far: the 9th reveals the last four items, and the 13th closes the
	/// sorting stage.
	/// </summary>
	public int count = 0;

	public Vector3 pos;

	public Camera cam;

	public Transform Hit;

	public Transform ctBox;

	public Text  ct;

	public Transform hint;

	public Transform[] Btns;

	public Transform Duster;

	/// <summary>
	/// Progress of the current stage, from 0 to 1, read and written by all four drag-tool methods.
	/// </summary>
	public float time = 0;

	public Transform[] Dust2;

	public Transform dustSlide;

	public Transform dustLoader;

	public ParticleSystem dustPart;

	public Transform waterFull;

	public Transform Spray;

	public Transform watLoader;

	public Transform watSlide;

	public Transform[] water;

	public GameObject waterB;

	public ParticleSystem waterPart;

	public ParticleSystem Burst;

	public Transform Towel;

	public Transform towSlide;

	public Transform towLoader;

	public Transform[] Dust;

	public GameObject dustB;

	public Transform Mob;

	public Transform mobSlide;

	public Transform mobLoader;

	public Transform done;

	/// <summary>
	/// Stays 1 after the mob stage's first completion, because dragMob keeps running while dragged
	/// and would otherwise call showNextItem again.
	/// </summary>
	public int end = 0;

	public ParticleSystem finalSpark;

	public ParticleSystem[] Flower;

	public Transform waterDust;

	public float dTime = 1;

	public ParticleSystem dustPart2;

	public GameObject Rev;

	public GameObject lEnd;

	public Transform[] redoItem;

	public Sprite[] itemSp;

	/// <summary>
	/// Position in redoItem, Arrow and itemSp; it reaches 2 after two clicks, which triggers
	/// endGame.
	/// </summary>
	public int iCount = 0;

	public Transform[] Arrow;

	public Transform popUp;

	public Transform popUp2;

	public virtual void  Start()
	{
		pet.getObject(pBound, pItems, 13);
		pet.getObject(dBound, dItems, 13);
		pet.getObject(wBound, wItems, 13);
		pet.getObject(waterB, water, 8);
		pet.getObject(dustB, Dust, 8);
		// Only items 0–8 are offered at start; swapItems offers indices 9–12 after the 9th drop.
		for (int i = 0; i < 9; i++)
		{
			pet.Visible(pItems[i], true);
			pet.Drag(dItems[i], true);
		}
		pet.Animate(tray, "panel in");
		pet.reScale(dustbin.gameObject, 1.2f);
	}

	public virtual void  objVisi(Transform obj)
	{
		pet.Enable(obj, true);
		pet.reScale(popUp.gameObject, 2f);
		pet.Drag(popUp, true);
	}

	public virtual void  swapItems()
	{
		for (int i = 9; i < 13; i++)
		{
			pet.reScale(pItems[i].gameObject, 2f);
			pet.Visible(pItems[i], true);
			pet.Drag(dItems[i], true);
		}
	}

	public virtual void  bDragItem(int no)
	{
		ex = no;
		// The start position is saved so that a drop that misses can snap the item back.
		pos = dItems[ex].transform.position;
	}

	public virtual void  dragItem()
	{
		// A z of 100 sets the distance from the camera for ScreenToWorldPoint; every dragged tool
		// uses the same value.
		dItems[ex].transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void  dropItem()
	{
		// Only a checkHit result of 1 counts the drop, and any other result sends the item back to
		// pos.
		int hit = pet.checkHit(Hit, dItems[ex]);
		if (hit == 1)
		{
			count = count + 1;
			pet.Enable(dItems[ex], false);
			pet.Visible(wItems[ex], true);
			if (count == 9)
			{
				swapItems();
			}
			if (count <= 13)
			{
				Burst.Play();
				pet.Sound(Rev, true);
				pet.Visible(ctBox, true);
				// For example, the fifth drop shows "5 / 13".
				ct.text = count + " / 13";
				pItems[ex].GetComponent<CanvasGroup>().alpha = 0;
			}
			// The 13th drop hides the tray and shows the tool buttons, but only Btns[0] (the
			// duster stage) is enabled.
			if (count == 13)
			{
				pet.reScale2(dustbin.gameObject, 2f);
				pet.Animate(tray, "panel out");
				pet.Visible(Btns[1], true);
				pet.Visible(Btns[2], true);
				pet.Visible(Btns[3], true);
				pet.Enable(Btns[0], true);
			}
		}
		else
		{
			dItems[ex].transform.position = pos;
		}
	}

	public virtual void  closeTray()
	{
		pet.Enable(hint, true);
		pet.Animate(tray, "panel out");
	}

	public virtual void  openTray()
	{
		pet.Enable(hint, false);
		pet.Animate(tray, "panel in");
	}

	public virtual void  dragDuster()
	{
		// Completion is checked against the time value left by the previous call, so the stage
		// ends one call after progress reaches 1.
		if (time >= 1)
		{
			pet.Enable(Duster, false);
			pet.Enable(Btns[1], true);
			pet.Enable(Btns[0], false);
			pet.Visible(dustLoader, false);
		}
		else
		{
			float alpha0 = Dust2[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = Dust2[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = Dust2[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = Dust2[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = Dust2[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = Dust2[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = Dust2[6].GetComponent<CanvasGroup>().alpha;
			float alpha7 = Dust2[7].GetComponent<CanvasGroup>().alpha;
			float alpha8 = Dust2[8].GetComponent<CanvasGroup>().alpha;
			// Progress is 1 minus the mean alpha of the nine patches. With eight patches at 0 and
			// one at 0.9, the mean is 0.1, which gives 0.9 on the slider.
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6 + alpha7 + alpha8) / 9;
			float cleaned = 1 - average;
			pet.Visible(dustLoader, true);
			time = cleaned;
			Vector3 scale = dustSlide.transform.localScale;
			scale.x = time;
			dustSlide.transform.localScale = scale;
		}
		for (int j = 0; j < Dust2.Length; j++)
		{
			int hit = pet.checkHit(Dust2[j], Duster);
			if (hit == 1)
			{
				if (Dust2[j].GetComponent<CanvasGroup>().alpha > 0)
				{
					dustPart.Emit(1);
				}
				// Each overlapping call fades a patch by 0.02, so a patch at alpha 1 needs about
				// 50 calls to clear.
				Dust2[j].GetComponent<CanvasGroup>().alpha = Dust2[j].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Duster.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void  setSpray()
	{
		// The duster left time at 1 or more; without this reset, the first dragSpray call would
		// end the spray stage at once.
		time = 0;
		pet.Enable(Spray, true);
	}

	public virtual void  bDragspray()
	{
		waterPart.enableEmission = true;
	}

	public virtual void  dragSpray()
	{
		if (time >= 1)
		{
			waterPart.Stop();
			pet.Enable(Spray, false);
			pet.Enable(Btns[1], false);
			pet.Enable(Btns[2], true);
			pet.Visible(watLoader, false);
		}
		else
		{
			pet.Visible(watLoader, true);
			// Spray progress depends only on call count, not on position: at 0.002 per call, 500
			// calls take it from 0 to 1.
			time += 0.002f;
		}
		waterFull.GetComponent<CanvasGroup>().alpha = time;
		Vector3 scale = watSlide.transform.localScale;
		scale.x = time;
		watSlide.transform.localScale = scale;
		Spray.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void  eDragSpray()
	{
		waterPart.enableEmission = false;
	}

	public virtual void  setTowel()
	{
		time = 0;
		pet.Enable(Towel, true);
	}

	public virtual void  dragTowel()
	{
		if (time >= 1)
		{
			pet.Enable(Towel, false);
			pet.Enable(Btns[2], false);
			pet.Enable(Btns[3], true);
			pet.Visible(towLoader, false);
		}
		else
		{
			float alpha0 = Dust[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = Dust[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = Dust[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = Dust[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = Dust[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = Dust[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = Dust[6].GetComponent<CanvasGroup>().alpha;
			float alpha7 = Dust[7].GetComponent<CanvasGroup>().alpha;
			// Same measure as the duster, over eight patches: a mean alpha of 0.25 gives 0.75
			// progress.
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6 + alpha7) / 8;
			float cleaned = 1 - average;
			pet.Visible(towLoader, true);
			time = cleaned;
			Vector3 scale = towSlide.transform.localScale;
			scale.x = time;
			towSlide.transform.localScale = scale;
		}
		for (int j = 0; j < Dust.Length; j++)
		{
			int hit = pet.checkHit(Dust[j], Towel);
			if (hit == 1)
			{
				// water[j] fades with Dust[j], so water must have at least as many entries as
				// Dust.
				water[j].GetComponent<CanvasGroup>().alpha = water[j].GetComponent<CanvasGroup>().alpha - 0.02f;
				Dust[j].GetComponent<CanvasGroup>().alpha = Dust[j].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Towel.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void  setMob()
	{
		time = 0;
		pet.Enable(Mob, true);
	}

	public virtual void  dragMob()
	{
		if (time >= 1)
		{
			pet.Enable(Mob, false);
			pet.Enable(Btns[3], false);
			pet.Visible(mobLoader, false);
			if (end == 0)
			{
				end = 1;
				showNextItem();
				pet.reScale(popUp2.gameObject, 2f);
				pet.Drag(popUp2, true);
			}
		}
		else
		{
			float dirt = waterDust.GetComponent<CanvasGroup>().alpha;
			float cleaned = 1 - dirt;
			pet.Visible(mobLoader, true);
			time = cleaned;
			Vector3 scale = mobSlide.transform.localScale;
			scale.x = time;
			mobSlide.transform.localScale = scale;
		}
		int hit = pet.checkHit(waterDust, Mob);
		if (hit == 1)
		{
			dustPart2.Emit(1);
			// The mob fades the single waterDust image by 0.002 per overlapping call, so about 500
			// calls clear it from alpha 1.
			waterDust.GetComponent<CanvasGroup>().alpha = waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;
		}
		Mob.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void  showNextItem()
	{
		pet.Drag(redoItem[iCount], true);
		pet.Visible(Arrow[iCount], true);
	}

	public virtual void  clickItem()
	{
		pet.Drag(redoItem[iCount], false);
		pet.Visible(Arrow[iCount], false);
		// The sprite comes from itemSp at the current index before iCount advances.
		pet.changeSprite(redoItem[iCount], itemSp[iCount]);
		iCount = iCount + 1;
		if (iCount == 2)
		{
			endGame();
		}
		else
		{
			showNextItem();
		}
	}

	public virtual void  endGame()
	{
		pet.Drag(done, true);
		StartCoroutine(pet.timeVisi(7f, done));
		finalSpark.Play();
		for (int i = 0; i < Flower.Length; i++)
		{
			Flower[i].Play();
		}
		// Sets the first entry of pet.Level to 1 when the level ends.
		pet.Level[0] = 1;
		pet.Sound(lEnd, true);
	}
}
