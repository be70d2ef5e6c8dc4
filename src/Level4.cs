/*
 * Runs a two-part cleanup scene through UI event callbacks. First, items from dItems are dragged
 * onto Hit. Each hit counts toward 11 and swaps the dragged item for its wItems counterpart. Items
 * 6 to 10 appear after the sixth drop, and the eleventh sends the tray out and unlocks the tool
 * buttons. Then the duster, spray, towel and mob stages run in turn, sharing the field time as a 0
 * to 1 progress value that fills each stage's loader slider; reaching 1 disables that stage's Btns
 * entry and enables the next. After the mob stage, four redoItem clicks lead to endGame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Level4 : MonoBehaviour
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
	/// Index of the dItems entry being dragged, set by bDragItem and read by dragItem and dropItem.
	/// </summary>
	public int ex;

	public int count;

	/// <summary>
	/// Start position of the dragged item, restored by dropItem when the drop misses Hit.
	/// </summary>
	public Vector3 pos;

	public Camera cam;

	public Transform Hit;

	public Transform ctBox;

	public Text ct;

	public Transform hint;

	public Transform[] Btns;

	public Transform Duster;

	/// <summary>
	/// Progress of the current cleaning stage. The duster and towel stages derive it from patch
	/// alphas, spray grows it per call and mob derives it from one alpha; any value of 1 or more
	/// ends the stage on its next drag call.
	/// </summary>
	public float time;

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
	/// Becomes 1 once the mob stage's follow-up has run, so that block runs only once.
	/// </summary>
	public int end;

	public ParticleSystem finalSpark;

	public ParticleSystem[] Flower;

	public Transform waterDust;

	public float dTime = 1.0f;

	public ParticleSystem dustPart2;

	public GameObject Rev;

	public GameObject lEnd;

	public Transform[] redoItem;

	public Sprite[] itemSp;

	/// <summary>
	/// Position in the parallel redoItem, Arrow and itemSp arrays; reaching 4 ends the game.
	/// </summary>
	public int iCount;

	public Transform[] Arrow;

	public Transform popUp;

	public Transform popUp2;

	public virtual void Start()
	{
		pet.getObject(this.pBound, this.pItems, 11);
		pet.getObject(this.dBound, this.dItems, 11);
		pet.getObject(this.wBound, this.wItems, 11);
		pet.getObject(this.waterB, this.water, 11);
		pet.getObject(this.dustB, this.Dust, 11);
		// Only the first six pItems and dItems entries are shown and made draggable here; indices
		// 6 to 10 wait for swapItems, so pItems, dItems and wItems need at least 11 entries.
		for (int i = 0; i < 6; i++)
		{
			pet.Visible(this.pItems[i], true);
			pet.Drag(this.dItems[i], true);
		}
		pet.Animate(this.tray, "panel in");
		pet.reScale(this.dustbin.gameObject, 1.2f);
	}

	public virtual void objVisi(Transform obj)
	{
		pet.Enable(obj, true);
		pet.reScale(this.popUp.gameObject, 2.0f);
		pet.Drag(this.popUp, true);
	}

	public virtual void swapItems()
	{
		// Called by dropItem when the sixth item lands, to reveal the second batch, indices 6
		// through 10.
		for (int i = 6; i < 11; i++)
		{
			pet.reScale(this.pItems[i].gameObject, 2.0f);
			pet.Visible(this.pItems[i], true);
			pet.Drag(this.dItems[i], true);
		}
	}

	public virtual void bDragItem(int no)
	{
		this.ex = no;
		this.pos = this.dItems[this.ex].transform.position;
	}

	public virtual void dragItem()
	{
		// A depth of 100 puts the point 100 units in front of the camera, so the item follows the
		// pointer; every tool below is moved the same way.
		this.dItems[this.ex].transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public virtual void dropItem()
	{
		// A checkHit result of 1 counts as landing on Hit; any other result snaps the item back to
		// pos.
		int hit = pet.checkHit(this.Hit, this.dItems[this.ex]);
		if (hit == 1)
		{
			this.count++;
			pet.Enable(this.dItems[this.ex], false);
			pet.Visible(this.wItems[this.ex], true);
			// Example: the sixth landing makes count 6 and reveals the second batch; the eleventh
			// then finishes the sorting part.
			if (this.count == 6)
			{
				this.swapItems();
			}
			// On each landing, Burst plays, the counter reads for example "3 / 11" and the
			// matching pItems entry is hidden through its alpha.
			if (this.count <= 11)
			{
				this.Burst.Play();
				pet.Sound(this.Rev, true);
				pet.Visible(this.ctBox, true);
				this.ct.text = this.count + " / 11";
				this.pItems[this.ex].GetComponent<CanvasGroup>().alpha = 0f;
			}
			// The eleventh landing sends the tray out, shows Btns 1 to 3 and enables Btns[0],
			// which opens the duster stage.
			if (this.count == 11)
			{
				pet.reScale2(this.dustbin.gameObject, 2.0f);
				pet.Animate(this.tray, "panel out");
				pet.Visible(this.Btns[1], true);
				pet.Visible(this.Btns[2], true);
				pet.Visible(this.Btns[3], true);
				pet.Enable(this.Btns[0], true);
			}
		}
		else
		{
			this.dItems[this.ex].transform.position = this.pos;
		}
	}

	public virtual void closeTray()
	{
		// hint is enabled while the tray is out and disabled while it is back in.
		pet.Enable(this.hint, true);
		pet.Animate(this.tray, "panel out");
	}

	public virtual void openTray()
	{
		pet.Enable(this.hint, false);
		pet.Animate(this.tray, "panel in");
	}

	public virtual void dragDuster()
	{
		// time comes from the alphas read before this call's rubbing, so completion happens on a
		// later drag call, once the mean alpha has dropped to 0 or below.
		if (this.time >= 1f)
		{
			pet.Enable(this.Duster, false);
			pet.Enable(this.Btns[1], true);
			pet.Enable(this.Btns[0], false);
			pet.Visible(this.dustLoader, false);
		}
		else
		{
			float alpha0 = this.Dust2[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = this.Dust2[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = this.Dust2[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = this.Dust2[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = this.Dust2[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = this.Dust2[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = this.Dust2[6].GetComponent<CanvasGroup>().alpha;
			float alpha7 = this.Dust2[7].GetComponent<CanvasGroup>().alpha;
			float alpha8 = this.Dust2[8].GetComponent<CanvasGroup>().alpha;
			float alpha9 = this.Dust2[9].GetComponent<CanvasGroup>().alpha;
			float alpha10 = this.Dust2[10].GetComponent<CanvasGroup>().alpha;
			float alpha11 = this.Dust2[11].GetComponent<CanvasGroup>().alpha;
			// Progress is 1 minus the mean alpha of the twelve Dust2 patches, so Dust2 needs at
			// least 12 entries; for example, six patches at 0 and six at 1 give a mean of 0.5 and
			// time 0.5.
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6 + alpha7 + alpha8 + alpha9 + alpha10 + alpha11) / 12f;
			float cleaned = 1f - average;
			pet.Visible(this.dustLoader, true);
			this.time = cleaned;
			Vector3 localScale = this.dustSlide.transform.localScale;
			localScale.x = this.time;
			this.dustSlide.transform.localScale = localScale;
		}
		for (int i = 0; i < this.Dust2.Length; i++)
		{
			int hit = pet.checkHit(this.Dust2[i], this.Duster);
			if (hit == 1)
			{
				// Particles emit only while the patch still shows; each overlapping call takes
				// 0.02 off its alpha, so a patch at 1 needs about 50 calls.
				if (this.Dust2[i].GetComponent<CanvasGroup>().alpha > 0f)
				{
					this.dustPart.Emit(1);
				}
				this.Dust2[i].GetComponent<CanvasGroup>().alpha = this.Dust2[i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		this.Duster.transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public virtual void setSpray()
	{
		// Resets the progress the duster stage left at 1 or more; without this, dragSpray would
		// finish on its first call.
		this.time = 0.0f;
		pet.Enable(this.Spray, true);
	}

	public virtual void bDragspray()
	{
		// bDragspray and eDragSpray turn water emission on and off around each drag.
		this.waterPart.enableEmission = true;
	}

	public virtual void dragSpray()
	{
		if (this.time >= 1f)
		{
			this.waterPart.Stop();
			pet.Enable(this.Spray, false);
			pet.Enable(this.Btns[1], false);
			pet.Enable(this.Btns[2], true);
			pet.Visible(this.watLoader, false);
		}
		else
		{
			pet.Visible(this.watLoader, true);
			// Spray progress depends on the number of drag calls, not on position: 0.002 per call,
			// so about 500 calls fill it from 0.
			this.time += 0.002f;
		}
		// waterFull fades in at the same rate as the loader slider fills.
		this.waterFull.GetComponent<CanvasGroup>().alpha = this.time;
		Vector3 localScale = this.watSlide.transform.localScale;
		localScale.x = this.time;
		this.watSlide.transform.localScale = localScale;
		this.Spray.transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public virtual void eDragSpray()
	{
		this.waterPart.enableEmission = false;
	}

	public virtual void setTowel()
	{
		// Same reset as setSpray, here for the towel stage.
		this.time = 0.0f;
		pet.Enable(this.Towel, true);
	}

	public virtual void dragTowel()
	{
		if (this.time >= 1f)
		{
			pet.Enable(this.Towel, false);
			pet.Enable(this.Btns[2], false);
			pet.Enable(this.Btns[3], true);
			pet.Visible(this.towLoader, false);
		}
		else
		{
			float alpha0 = this.Dust[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = this.Dust[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = this.Dust[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = this.Dust[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = this.Dust[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = this.Dust[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = this.Dust[6].GetComponent<CanvasGroup>().alpha;
			float alpha7 = this.Dust[7].GetComponent<CanvasGroup>().alpha;
			float alpha8 = this.Dust[8].GetComponent<CanvasGroup>().alpha;
			float alpha9 = this.Dust[9].GetComponent<CanvasGroup>().alpha;
			float alpha10 = this.Dust[10].GetComponent<CanvasGroup>().alpha;
			// Mean over the eleven patches Dust[0] to Dust[10]; progress is 1 minus this mean.
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6 + alpha7 + alpha8 + alpha9 + alpha10) / 11f;
			float cleaned = 1f - average;
			pet.Visible(this.towLoader, true);
			this.time = cleaned;
			Vector3 localScale = this.towSlide.transform.localScale;
			localScale.x = this.time;
			this.towSlide.transform.localScale = localScale;
		}
		for (int i = 0; i < this.Dust.Length; i++)
		{
			int hit = pet.checkHit(this.Dust[i], this.Towel);
			if (hit == 1)
			{
				// water and Dust are paired by index, so wiping a Dust patch also fades the water
				// entry at the same index; water needs at least Dust.Length entries.
				this.water[i].GetComponent<CanvasGroup>().alpha = this.water[i].GetComponent<CanvasGroup>().alpha - 0.02f;
				this.Dust[i].GetComponent<CanvasGroup>().alpha = this.Dust[i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		this.Towel.transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public virtual void setMob()
	{
		// Same reset as setSpray, here for the mob stage.
		this.time = 0.0f;
		pet.Enable(this.Mob, true);
	}

	public virtual void dragMob()
	{
		if (this.time >= 1f)
		{
			pet.Enable(this.Mob, false);
			pet.Enable(this.Btns[3], false);
			pet.Visible(this.mobLoader, false);
			// dragMob keeps being called after completion, so end lets the first redoItem and
			// popUp2 be offered only once.
			if (this.end == 0)
			{
				this.showNextItem();
				this.end = 1;
				pet.reScale(this.popUp2.gameObject, 2.0f);
				pet.Drag(this.popUp2, true);
			}
		}
		else
		{
			float dirt = this.waterDust.GetComponent<CanvasGroup>().alpha;
			// Progress is 1 minus the single waterDust alpha, which drops by 0.002 per hitting
			// call: about 500 calls from 1. The hit test here uses checkHit2 rather than checkHit.
			float cleaned = 1f - dirt;
			pet.Visible(this.mobLoader, true);
			this.time = cleaned;
			Vector3 localScale = this.mobSlide.transform.localScale;
			localScale.x = this.time;
			this.mobSlide.transform.localScale = localScale;
		}
		int hit = pet.checkHit2(this.waterDust, this.Mob);
		if (hit == 1)
		{
			this.dustPart2.Emit(1);
			this.waterDust.GetComponent<CanvasGroup>().alpha = this.waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;
		}
		this.Mob.transform.position = this.cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100f));
	}

	public virtual void showNextItem()
	{
		pet.Drag(this.redoItem[this.iCount], true);
		pet.Visible(this.Arrow[this.iCount], true);
	}

	public virtual void clickItem()
	{
		// Locks the current item, hides its arrow and sets its sprite from itemSp before
		// advancing; after the fourth click iCount is 4 and the game ends.
		pet.Drag(this.redoItem[this.iCount], false);
		pet.Visible(this.Arrow[this.iCount], false);
		pet.changeSprite(this.redoItem[this.iCount], this.itemSp[this.iCount]);
		this.iCount++;
		if (this.iCount == 4)
		{
			this.endGame();
		}
		else
		{
			this.showNextItem();
		}
	}

	public virtual void endGame()
	{
		pet.Drag(this.done, true);
		this.StartCoroutine(pet.timeVisi(7.0f, this.done));
		this.finalSpark.Play();
		for (int i = 0; i < this.Flower.Length; i++)
		{
			this.Flower[i].Play();
		}
		// Index 3 is this level's slot; Menu.Start shows complete[3] when it holds 1.
		pet.Level[3] = 1;
		pet.Sound(this.lEnd, true);
	}
}
