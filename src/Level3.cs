/*
 * Runs one cleaning level as a chain of drag stages that share the fields ex, count and time. The
 * player first drags twelve dItems onto Hit; after eight, swapItems brings in the last four. At
 * twelve, the buttons for dusting, spraying, towelling and mopping appear. Each drag handler is
 * called repeatedly during its drag, fills a loader bar from time and, once time reaches 1,
 * disables its own button and enables the next. Mopping then starts a four-step redo sequence in
 * clickItem that ends in endGame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Level3 : MonoBehaviour {
	public Transform[] pItems;
	public Transform[] dItems;
	public Transform[] wItems;
	public GameObject pBound;
	public GameObject dBound;
	public GameObject wBound;
	public Animator tray;
	public Transform dustbin;
	/// <summary>
	/// Index of the item currently being dragged, shared by the pItems, dItems and wItems arrays.
	/// </summary>
	public int ex;
	/// <summary>
	/// Number of items dropped on target, from 0 up to 12.
	/// </summary>
	public int count;
	/// <summary>
	/// Position the dragged item returns to when it is dropped off target.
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
	/// Stage progress from 0 to 1, reset by each set method and reused by the next stage.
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
	/// Set to 1 after the mop stage first completes, so the redo sequence starts only once.
	/// </summary>
	public int end;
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
	/// Position in the redo sequence; clickItem advances it to 4.
	/// </summary>
	public int iCount;
	public Transform[] Arrow;
	public Transform popUp;
	public Transform popUp2;

	public virtual void Start () {
		pet.getObject (pBound, pItems, 12);
		pet.getObject (dBound, dItems, 12);
		pet.getObject (wBound, wItems, 12);
		pet.getObject (waterB, water, 12);
		pet.getObject (dustB, Dust, 12);
		// Only the first eight slots are opened here; swapItems opens slots 8 to 11 once count
		// reaches 8.
		for (int i = 0; i < 8; i++) {
			pet.Visible (pItems [i], true);
			pet.Drag (dItems [i], true);
		}
		pet.Animate (tray, "panel in");
		pet.reScale (dustbin.gameObject, 1.2f);
	}

	public virtual void objVisi (Transform obj){
		pet.Enable(obj, true);
		pet.reScale (popUp.gameObject, 2);
		pet.Drag (popUp, true);
	}

	public virtual void swapItems (){
		for (int i = 8; i < 12; i++) {
			pet.reScale (pItems [i].gameObject, 2);
			pet.Visible (pItems [i], true);
			pet.Drag (dItems [i], true);
		}		
	}

	/// <summary>
	/// Must run before dragItem and dropItem, because both read ex.
	/// </summary>
	public virtual void bDragItem (int no){
		ex = no;
		pos = dItems [ex].transform.position;
	}

	public virtual void dragItem (){
		// The z value of 100 is the distance in front of cam at which the screen point is placed.
		dItems [ex].transform.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void dropItem (){
		int isHit = pet.checkHit(Hit,dItems[ex]);
		
		if (isHit == 1) {
			// Counts only drops where pet.checkHit returns 1; a miss leaves count unchanged.
			count = count + 1;
			pet.Enable (dItems [ex], false);
			pet.Visible (wItems [ex], true);
			if(count == 8){
				swapItems ();
			}
			// Updates the counter text, for example "5 / 12", and hides the matching pItems entry.
			if (count <= 12) {
				Burst.Play();
				pet.Sound(Rev,true);
				pet.Visible (ctBox, true);
				ct.text = count + " / 12";
				pItems [ex].GetComponent<CanvasGroup> ().alpha = 0;								
			}
			// Hides the tray and enables the duster button Btns[0] once all twelve are placed.
			if (count == 12) {
				pet.reScale2 (dustbin.gameObject, 2);
				pet.Animate (tray, "panel out");
				pet.Visible (Btns [1], true);
				pet.Visible (Btns [2], true);
				pet.Visible (Btns [3], true);
				pet.Enable (Btns [0], true);
			}
		} else {
			// A miss snaps the item back to the position saved in bDragItem.
			dItems [ex].transform.position = pos;
		}
	}

	public virtual void closeTray(){
		pet.Enable (hint, true);
		pet.Animate (tray, "panel out");

	}

	public virtual void openTray(){
		pet.Enable (hint, false);
		pet.Animate (tray, "panel in");
	}

	public virtual void dragDuster(){
		// time is recomputed as 1 minus the mean alpha of Dust2 entries 0 to 9, so it reaches 1
		// only when those ten are fully faded.
		if (time < 1) {
			float dust0 = Dust2[0].GetComponent<CanvasGroup> ().alpha;
			float dust1 = Dust2[1].GetComponent<CanvasGroup> ().alpha;
			float dust2 = Dust2[2].GetComponent<CanvasGroup> ().alpha;
			float dust3 = Dust2[3].GetComponent<CanvasGroup> ().alpha;
			float dust4 = Dust2[4].GetComponent<CanvasGroup> ().alpha;
			float dust5 = Dust2[5].GetComponent<CanvasGroup> ().alpha;
			float dust6 = Dust2[6].GetComponent<CanvasGroup> ().alpha;
			float dust7 = Dust2[7].GetComponent<CanvasGroup> ().alpha;
			float dust8 = Dust2[8].GetComponent<CanvasGroup> ().alpha;
			float dust9 = Dust2[9].GetComponent<CanvasGroup> ().alpha;
			float dust = (dust0 + dust1 + dust2 + dust3 + dust4 + dust5 + dust6 + dust7 + dust8 + dust9)/10;			
			float dustCal = 1 - dust;
			pet.Visible (dustLoader, true);
			time = dustCal;
			dustSlide.transform.localScale = new Vector3 (time, dustSlide.transform.localScale.y, dustSlide.transform.localScale.z);			
		} else {
			// Completion hands over from the duster button to the spray button.
			pet.Enable(Duster,false);
			pet.Enable(Btns[1],true);
			pet.Enable(Btns[0],false);
			pet.Visible(dustLoader,false);
		}
		// Each overlapping patch loses 0.02 alpha per call, so a patch at alpha 1 needs about 50
		// calls to fade.
		for (int l = 0; l < Dust2.Length; l++) {
			int isHit = pet.checkHit(Dust2[l],Duster);
			if (isHit == 1) {				
				if (Dust2[l].GetComponent<CanvasGroup> ().alpha > 0) {
					// Particles are emitted only while the patch is still visible.
					dustPart.Emit (1);
				}
				Dust2[l].GetComponent<CanvasGroup> ().alpha = Dust2[l].GetComponent<CanvasGroup> ().alpha - 0.02f;						
			}
		}
		Duster.transform.position	= cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
			
	}

	/// <summary>
	/// Resets the shared time left over from the dust stage before spraying.
	/// </summary>
	public virtual void setSpray(){
		time = 0;
		pet.Enable (Spray, true);
	}

	public virtual void bDragspray(){
		waterPart.enableEmission = true;
	}

	public virtual void dragSpray(){
		if (time < 1) {
			// Progress here is time-based, not tied to hits: 0.002 per call means about 500 calls
			// to go from 0 to 1.
			time = time + 0.002f;
			pet.Visible (watLoader, true);
		} else {
			waterPart.Stop();
			pet.Enable (Spray, false);
			pet.Enable (Btns [1], false);
			pet.Enable (Btns [2], true);
			pet.Visible (watLoader, false);
		}		
		// waterFull fades in at the same rate that the bar fills.
		waterFull.GetComponent<CanvasGroup> ().alpha = time;
		watSlide.transform.localScale = new Vector3 (time, watSlide.transform.localScale.y, watSlide.transform.localScale.z);
		Spray.transform.position = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));	
	}

	public virtual void eDragSpray(){
		// Paired with bDragspray, so water particles flow only while the spray is held.
		waterPart.enableEmission = false;
	}


	public virtual void setTowel () {
		time = 0;
		pet.Enable (Towel, true);				
	}
	
	
	/// <summary>
	/// Works like dragDuster, averaging twelve Dust alphas, and on completion enables Btns[3] for
	/// the mop.
	/// </summary>
	public virtual void dragTowel () {
		if (time < 1) {
			float dust0 = Dust[0].GetComponent<CanvasGroup>().alpha;
			float dust1 = Dust[1].GetComponent<CanvasGroup>().alpha;
			float dust2 = Dust[2].GetComponent<CanvasGroup>().alpha;
			float dust3 = Dust[3].GetComponent<CanvasGroup>().alpha;
			float dust4 = Dust[4].GetComponent<CanvasGroup>().alpha;
			float dust5 = Dust[5].GetComponent<CanvasGroup>().alpha;
			float dust6 = Dust[6].GetComponent<CanvasGroup>().alpha;
			float dust7 = Dust[7].GetComponent<CanvasGroup>().alpha;
			float dust8 = Dust[8].GetComponent<CanvasGroup>().alpha;
			float dust9 = Dust[9].GetComponent<CanvasGroup>().alpha;
			float dust10 = Dust[10].GetComponent<CanvasGroup>().alpha;
			float dust11 = Dust[11].GetComponent<CanvasGroup>().alpha;
			float dust = (dust0 + dust1 + dust2 + dust3 + dust4 + dust5 + dust6 + dust7 + dust8 + dust9+dust10+dust11)/12;			
			float dustCal = 1 - dust;
			pet.Visible (towLoader, true);
			time = dustCal;
			towSlide.transform.localScale = new Vector3 (time, towSlide.transform.localScale.y, towSlide.transform.localScale.z);	
		} else {
			pet.Enable(Towel,false);
			pet.Enable(Btns[2],false);
			pet.Enable(Btns[3],true);
			pet.Visible(towLoader,false);		
		}
		for (int l = 0; l < Dust.Length; l++) {
			int isHit = pet.checkHit(Dust[l],Towel);
			if (isHit == 1) {
				// water and Dust share indices, so water needs at least as many entries as Dust.
				water[l].GetComponent<CanvasGroup> ().alpha = water[l].GetComponent<CanvasGroup> ().alpha - 0.02f;	
				Dust[l].GetComponent<CanvasGroup> ().alpha = Dust[l].GetComponent<CanvasGroup> ().alpha - 0.02f;
			}
		}
		Towel.transform.position	= cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	public virtual void setMob () {
		time = 0;
		pet.Enable (Mob, true);				
	}
	
	public virtual void dragMob () {
		if (time < 1) {
				// Progress is 1 minus the alpha of the single waterDust image.
				float dust = waterDust.GetComponent<CanvasGroup>().alpha;
				float dustCal = 1 - dust;
				pet.Visible (mobLoader, true);
				time = dustCal;
				mobSlide.transform.localScale = new Vector3 (time, mobSlide.transform.localScale.y, mobSlide.transform.localScale.z);	
		} else {
			pet.Enable(Mob,false);
			pet.Enable(Btns[3],false);
			pet.Visible(mobLoader,false);
			// Without the end flag, each further call after completion would restart the redo
			// sequence and rescale popUp2 again.
			if(end == 0){
				showNextItem();
				end = 1;
				pet.reScale(popUp2.gameObject,2);
				pet.Drag (popUp2, true);
			}
		}
		
		// Uses checkHit2, not checkHit, and removes only 0.002 alpha per hit, so about 500 hits
		// clear it.
		int isHit = pet.checkHit2(waterDust,Mob);
		if (isHit == 1) {
			dustPart2.Emit(1);
			waterDust.GetComponent<CanvasGroup>().alpha = waterDust.GetComponent<CanvasGroup>().alpha - 0.002f;	
		}

		Mob.transform.position	= cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 100));
	}

	/// <summary>
	/// Shows the redo item and arrow at the current iCount.
	/// </summary>
	public virtual void showNextItem(){
		pet.Drag (redoItem [iCount], true);
		pet.Visible (Arrow [iCount], true);
	}

	/// <summary>
	/// Locks the current redo item, swaps its sprite to itemSp at the same index and moves on; for
	/// example, after the click at iCount 3, iCount becomes 4 and endGame runs instead of
	/// showNextItem.
	/// </summary>
	public virtual void clickItem(){
		pet.Drag (redoItem [iCount], false);
		pet.Visible (Arrow [iCount], false);
		pet.changeSprite (redoItem [iCount],itemSp[iCount]);
		iCount = iCount + 1;

		if (iCount == 4) {
			endGame ();
		} else {
			showNextItem ();
		}
		
	}

	/// <summary>
	/// Plays the final effects, shows done through pet.timeVisi with a value of 7.0 and records
	/// this level in pet.Level.
	/// </summary>
	public virtual void endGame (){
		pet.Drag (done, true);
		StartCoroutine (pet.timeVisi(7.0f,done));
		finalSpark.Play();
		for (int l = 0; l < Flower.Length; l++) {
			Flower[l].Play();
		}
		// Index 2 of the shared pet.Level array is set to 1 when this level finishes.
		pet.Level[2] = 1;
		pet.Sound(lEnd,true);
	}
}
