/*
 * Runs a staged cleaning level. First, twelve items are dragged from a tray onto a target. Then
 * four tools (duster, spray, towel and mop) are dragged in turn, and each fills a progress bar and
 * unlocks the next button once its progress reaches 1. Last, four items are restored one click at
 * a time before endGame. The shared field time holds the current tool's progress: setSpray,
 * setTowel and setMob reset it, while the duster starts from its default. The drag methods read
 * Input.mousePosition on each call, so tools move and clean only as often as those methods are
 * invoked.
 */
using UnityEngine;
using UnityEngine.UI;



[System.Serializable]
public class Level2 : MonoBehaviour
{
	public Transform[] pItems ;
	public Transform[] dItems ;
	public Transform[] wItems ;
	public GameObject pBound;
	public GameObject dBound;
	public GameObject wBound;
	public Animator tray;
	public Transform dustbin;
	public int ex;
	public int count;
	public Vector3 pos;
	public Camera cam;
	public Transform Hit;
	public Transform ctBox;
	public Text ct;
	public Transform hint;
	public Transform[] Btns ;
	public Transform Duster;
	public float time;
	public Transform[] Dust2 ;
	public Transform dustSlide;
	public Transform dustLoader;
	public ParticleSystem dustPart;
	public Transform waterFull;
	public Transform Spray;
	public Transform watLoader;
	public Transform watSlide;
	public Transform[] water ;
	public GameObject waterB;
	public ParticleSystem waterPart;
	public ParticleSystem Burst;
	public Transform Towel;
	public Transform towSlide;
	public Transform towLoader;
	public Transform[] Dust ;
	public GameObject dustB;
	public Transform Mob;
	public Transform mobSlide;
	public Transform mobLoader;
	public Transform done;
	public int end;
	public ParticleSystem finalSpark;
	public ParticleSystem[] Flower ;
	public Transform waterDust;
	public float dTime = 1;
	public ParticleSystem dustPart2;
	public GameObject Rev;
	public GameObject lEnd;
	public Transform[] redoItem ;
	public Sprite[] itemSp ;
	public int iCount;
	public Transform[] Arrow ;
	public Transform popUp;
	public Transform popUp2;
	
	public virtual void Start ()
	{
		// The counts given here (12 for items, 8 for water and dust patches) match the highest
		// indices the rest of the class reads from these arrays.
		pet.getObject(pBound,pItems,12);
		pet.getObject(dBound,dItems,12);
		pet.getObject(wBound,wItems,12);
		pet.getObject(waterB,water,8);
		pet.getObject(dustB,Dust,8);
		// Only the first eight items start in play; swapItems adds indices 8 to 11 once eight have
		// been placed.
		for (int i = 0; i < 8; i++) {
			pet.Visible(pItems[i],true);
			pet.Drag(dItems[i],true);
		}
		pet.Animate(tray,"panel in");
		pet.reScale(dustbin.gameObject,1.2f);
	}
	
	public virtual void objVisi(Transform obj)
	{
		pet.Enable(obj, true);
		pet.reScale(popUp.gameObject,2);
		pet.Drag(popUp, true);
	}
	
	public virtual void swapItems()
	{
		for (int i = 8; i < 12; i++) {
			pet.reScale(pItems[i].gameObject,2);
			pet.Visible(pItems[i],true);
			pet.Drag(dItems[i],true);
		}
	}
	
	/// <summary>
	/// Remembers the dragged index and its start position so dropItem can snap the item back on a
	/// miss.
	/// </summary>
	public virtual void bDragItem(int no)
	{
		ex = no;
		pos = dItems[ex].transform.position;
	}
	
	public virtual void dragItem()
	{
		// The z of 100 is the distance from the camera used for the conversion, so dragged objects
		// stay on a fixed plane in front of it.
		dItems[ex].transform.position = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void dropItem()
	{
		// Only a checkHit result of 1 counts as a placement; any other value returns the item to
		// pos.
		int hit = pet.checkHit(Hit,dItems[ex]);
		if (hit == 1) {
			count++;
			pet.Enable(dItems[ex],false);
			pet.Visible(wItems[ex],true);
			// Example: the eighth correct drop calls swapItems, which makes items 8 to 11
			// draggable.
			if(count==8)
			swapItems();
			
			if(count<=12)
			{
				Burst.Play();
				pet.Sound(Rev,true);
				pet.Visible(ctBox,true);
				ct.text = count + " / 12";
				pItems[ex].GetComponent<CanvasGroup>().alpha = 0;
			}
			
			// After the twelfth drop the tray closes and the tool buttons show, with only Btns[0]
			// enabled, so the duster comes first.
			if(count==12)
			{
				pet.reScale2(dustbin.gameObject,2);
				pet.Animate(tray,"panel out");
				pet.Visible(Btns[1],true);
				pet.Visible(Btns[2],true);
				pet.Visible(Btns[3],true);
				pet.Enable(Btns[0],true);
			}
		}else{
			dItems[ex].transform.position = pos;
		}
	}
	
	public virtual void closeTray()
	{
		pet.Enable(hint, true);
		pet.Animate(tray,"panel out");
	}
	
	public virtual void openTray()
	{
		pet.Enable(hint, false);
		pet.Animate(tray,"panel in");
	}
	
	public virtual void dragDuster ()
	{
		// Progress is 1 minus the mean alpha of Dust2[0] to Dust2[6]; for example, if all seven
		// patches are at 0.5, time becomes 0.5 and the slide is drawn at half width.
		if (time >= 1) {
			pet.Enable(Duster,false);
			pet.Enable(Btns[1],true);
			pet.Enable(Btns[0],false);
			pet.Visible(dustLoader,false);
		} else {
			float alpha0 = Dust2[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = Dust2[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = Dust2[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = Dust2[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = Dust2[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = Dust2[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = Dust2[6].GetComponent<CanvasGroup>().alpha;
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6) / 7;
			float cleaned = 1 - average;
			pet.Visible (dustLoader, true);
			time = cleaned;
			Vector3 scale = dustSlide.transform.localScale;
			scale.x = time;
			dustSlide.transform.localScale = scale;
		}
		for (int i = 0; i < Dust2.Length; i++) {
			int hit = pet.checkHit(Dust2[i],Duster);
			if (hit == 1) {
				// Particles appear only while a patch still shows. Alpha drops by 0.02 per
				// overlapping call, so a fully opaque patch needs about 50 calls to clear.
				if(Dust2[i].GetComponent<CanvasGroup>().alpha>0)
				dustPart.Emit(1);
				Dust2[i].GetComponent<CanvasGroup>().alpha = Dust2[i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Duster.transform.position = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void setSpray ()
	{
		time = 0;
		pet.Enable(Spray,true);
	}
	
	public virtual void bDragspray ()
	{
		waterPart.enableEmission = true;
	}
	
	public virtual void dragSpray ()
	{
		// Spray progress grows with each call rather than depending on any patch: 0.002 per call,
		// so about 500 calls fill it. waterFull's alpha follows the same value.
		if(time >=1 )
		{
			waterPart.Stop();
			pet.Enable(Spray,false);
			pet.Enable(Btns[1],false);
			pet.Enable(Btns[2],true);
			pet.Visible(watLoader,false);
		}
		else
		{
			pet.Visible (watLoader, true);
			time += 0.002f;
		}
		waterFull.GetComponent<CanvasGroup>().alpha = time;
		Vector3 scale = watSlide.transform.localScale;
		scale.x = time;
		watSlide.transform.localScale = scale;
		Spray.transform.position = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void eDragSpray ()
	{
		waterPart.enableEmission = false;
	}
	
	public virtual void setTowel ()
	{
		time = 0;
		pet.Enable(Towel,true);
	}
	
	public virtual void dragTowel ()
	{
		if (time >= 1) {
			pet.Enable(Towel,false);
			pet.Enable(Btns[2],false);
			pet.Enable(Btns[3],true);
			pet.Visible(towLoader,false);
		} else {
			// Each towel hit on Dust[i] also fades water[i], so water needs at least as many
			// entries as Dust.
			float alpha0 = Dust[0].GetComponent<CanvasGroup>().alpha;
			float alpha1 = Dust[1].GetComponent<CanvasGroup>().alpha;
			float alpha2 = Dust[2].GetComponent<CanvasGroup>().alpha;
			float alpha3 = Dust[3].GetComponent<CanvasGroup>().alpha;
			float alpha4 = Dust[4].GetComponent<CanvasGroup>().alpha;
			float alpha5 = Dust[5].GetComponent<CanvasGroup>().alpha;
			float alpha6 = Dust[6].GetComponent<CanvasGroup>().alpha;
			float alpha7 = Dust[7].GetComponent<CanvasGroup>().alpha;
			float average = (alpha0 + alpha1 + alpha2 + alpha3 + alpha4 + alpha5 + alpha6 + alpha7) / 8;
			float cleaned = 1 - average;
			pet.Visible (towLoader, true);
			time = cleaned;
			Vector3 scale = towSlide.transform.localScale;
			scale.x = time;
			towSlide.transform.localScale = scale;
		}
		for (int i = 0; i < Dust.Length;i++) {
			int hit = pet.checkHit(Dust[i],Towel);
			if (hit == 1) {
				water[i].GetComponent<CanvasGroup>().alpha = water[i].GetComponent<CanvasGroup>().alpha - 0.02f;
				Dust[i].GetComponent<CanvasGroup>().alpha = Dust[i].GetComponent<CanvasGroup>().alpha - 0.02f;
			}
		}
		Towel.transform.position = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void setMob ()
	{
		time = 0;
		pet.Enable(Mob,true);
	}
	
	public virtual void dragMob ()
	{
		if (time >= 1) {
			pet.Enable(Mob,false);
			pet.Enable(Btns[3],false);
			pet.Visible(mobLoader,false);
			
			// The end flag makes showNextItem and the popUp2 setup run once, even though dragMob
			// keeps running after time reaches 1.
			if(end==0)
			{
				showNextItem();
				end=1;
				pet.reScale(popUp2.gameObject,2);
				pet.Drag(popUp2, true);
			}
		} else {
			float dirt = waterDust.GetComponent<CanvasGroup>().alpha;
			float cleaned = 1 - dirt;
			pet.Visible (mobLoader, true);
			time = cleaned;
			Vector3 scale = mobSlide.transform.localScale;
			scale.x = time;
			mobSlide.transform.localScale = scale;
		}
		int hit = pet.checkHit(waterDust,Mob);
		if (hit == 1) {
			dustPart2.Emit(1);
			// The mop fades its patch by 0.002 per hit, ten times slower than the duster and
			// towel, so it needs about 500 overlapping calls.
			waterDust.GetComponent<CanvasGroup>().alpha = waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;
		}
		Mob.transform.position = cam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}
	
	public virtual void showNextItem()
	{
		pet.Drag(redoItem[iCount],true);
		pet.Visible(Arrow[iCount],true);
		
	}
	
	/// <summary>
	/// Locks the current redo item, swaps in its sprite and advances iCount; the fourth click calls
	/// endGame instead of showing another item.
	/// </summary>
	public virtual void clickItem()
	{
		pet.Drag(redoItem[iCount],false);
		pet.Visible(Arrow[iCount],false);
		pet.changeSprite(redoItem[iCount],itemSp[iCount]);
		iCount++;
		
		if(iCount==4)
		endGame();
		else
		showNextItem();
	}
	
	public virtual void endGame ()
	{
		pet.Drag(done,true);
		StartCoroutine(pet.timeVisi(7, done));
		finalSpark.Play();
		for (int j = 0; j < Flower.Length;j++) {
			Flower[j].Play();
		}
		pet.Level[1] = 1;
		pet.Sound(lEnd,true);
	}

}
