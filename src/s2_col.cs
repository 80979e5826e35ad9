/*
 * Handles trigger contacts for the dustbin, tile and sponge objects; one script is shared by all
 * of them, and the object's own name picks which branch runs. OnTriggerEnter covers one-shot
 * drops: waste landing in the dustbin, and each tile landing on its matching crack, which then
 * enables the next crack's collider so the tiles must be placed in order. OnTriggerStay covers
 * scrubbing: each stain sprite's alpha rises a little on every physics step until it reaches 1,
 * and that sets a shared check flag on GameManager. Update polls the dustbin's child count and
 * those shared flags. Once a group is finished, it strips the tool's components and calls the
 * matching s2_swimpool method.
 */
using UnityEngine;

/// <summary>
/// Several objects carry this component at once, and each instance runs the same Update polling, so
/// every completion block there is guarded by a flag.
/// </summary>
public class s2_col : MonoBehaviour {
	
	
	/// <summary>
	/// These are per-instance guards for the three sponge completion blocks in Update. They are
	/// separate from GameManager.Instance.first_check, which guards the dustbin block and is shared
	/// across all instances.
	/// </summary>
	private bool first_check;
	private bool sec_check;
	private bool third_check;
	// Use this for initialization
	void Start () {
		// Every instance's Start clears the shared GameManager flags, so an instance whose Start
		// runs after a check was set would wipe that progress.
		GameManager.Instance.first_check=false;
		
		first_check=false;
		sec_check=false;
		third_check=false;
		GameManager.Instance.check1=false;
		GameManager.Instance.check2=false;
		GameManager.Instance.check3=false;
		GameManager.Instance.check4=false;
		GameManager.Instance.check5=false;
		GameManager.Instance.check6=false;
	}
	void OnTriggerEnter(Collider other)
	{
		// wastes	
		Debug.Log(gameObject.name);
		// Only the object named dustbin accepts waste; the object tagged waste is the one that
		// gets consumed.
		if (gameObject.transform.name=="dustbin")
		{
			if(other.tag=="waste")
			{
				// Destroy is deferred to the end of the frame, so the rest of this method still
				// runs after the waste's drag, collision and collider components are scheduled for
				// removal.
				Destroy(other.GetComponent<s2_drag>());
				Destroy(other.GetComponent<s2_col>());
				Destroy(other.GetComponent<BoxCollider>());
				// Parenting the waste under the dustbin is what raises the child count that Update
				// checks.
				other.transform.parent = GameObject.Find("dustbin").transform;
				other.transform.localPosition= new Vector3(0, 1.18f);
				other.GetComponent<tk2dSprite>().SortingOrder=12;
				// This animates the local z rotation from its current angle to 1080 degrees. From
				// 0, that is three full turns in 0.2 s.
				iTween.RotateTo(other.gameObject, iTween.Hash("z", 1080f, "islocal", true, "time", 0.2f, "easeType", iTween.EaseType.easeInOutSine));
				// Random.Range with int arguments excludes the upper bound, so this picks random1
				// to random7, and the voice line below picks voice1 to voice5.
				GameObject.Find("random" + Random.Range(1, 8)).GetComponent<AudioSource>().Play();
				GameObject.Find("stars1").GetComponent<ParticleSystem>().Play();
				GameObject.Find("voice" + Random.Range(1, 6)).GetComponent<AudioSource>().Play();
				// Only item1 and item5 are rescaled before sinking, to x 0.4 and x 0.3
				// respectively, with y at 1.
				if(other.name=="item1")
				{
					iTween.ScaleTo(GameObject.Find("item1"),iTween.Hash("x",0.4f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeInOutSine));
				}
				if(other.name=="item5")
				{
					iTween.ScaleTo(GameObject.Find("item5"),iTween.Hash("x",0.3f,"y",1f,"time",0.5f,"easetype",iTween.EaseType.easeInOutSine));		
				}
				// When the one-second move ends, iTween sends the message childs to this dustbin
				// object, not to the waste.
				iTween.MoveTo(other.gameObject, iTween.Hash("x", 0f, "y", -0.01f, "islocal", true, "time", 1f, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", "childs", "oncompletetarget", gameObject));
				// Arrows are hidden by setting alpha to 0 rather than by disabling them.
				GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
				
			}
		}
		
		// tiles
			
		if (gameObject.transform.name=="tile1" && other.name=="crack1")
		{
			// A placed tile removes its own drag, collision, collider and scale-effect components,
			// so it cannot be picked up or trigger again.
			Destroy(gameObject.GetComponent<s2_drag>());
			Destroy(gameObject.GetComponent<s2_col>());
			Destroy(gameObject.GetComponent<BoxCollider>());
			Destroy(gameObject.GetComponent<ScaleBtnEffect>());
			// Placed tiles move under fixed_tiles, which takes them out of their previous parent.
			gameObject.transform.parent = GameObject.Find("fixed_tiles").transform;
			gameObject.GetComponent<tk2dSprite>().SortingOrder=12;
			iTween.RotateTo(gameObject, iTween.Hash("z", 1080f, "islocal", true, "time", 0.2f, "easeType", iTween.EaseType.easeInOutSine));
			// Tiles pick random2 to random7; random1 is used only by the dustbin.
			GameObject.Find("random" + Random.Range(2, 8)).GetComponent<AudioSource>().Play();
			if(other.name=="crack1")
			{
			GameObject.Find("tile1").transform.localScale= new Vector3(1f,1f,1f);			
			// The scale is reset to 1 before the tile moves to its fixed local slot, which here is
			// (-2.45, 2.47). The move's completion sends childs1 to this tile.
			iTween.MoveTo(GameObject.Find("tile1"), iTween.Hash("x", -2.45, "y",2.47f, "islocal", true, "time", 1f, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", "childs1", "oncompletetarget", gameObject));
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
			// tiles_in is called once for each of tile1 to tile3; tile4 does not call it.
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().tiles_in();
			// Enabling crack2's collider here is what lets tile2 trigger its branch next, so the
			// chain crack1, crack2, crack3, crack4 fixes the placement order.
			GameObject.Find("crack2").GetComponent<BoxCollider>().enabled=true;
			}
			
		}
		
		if (gameObject.transform.name=="tile2" && other.name=="crack2")
		{
			Destroy(gameObject.GetComponent<s2_drag>());
			Destroy(gameObject.GetComponent<s2_col>());
			Destroy(gameObject.GetComponent<BoxCollider>());
			Destroy(gameObject.GetComponent<ScaleBtnEffect>());
			gameObject.transform.parent = GameObject.Find("fixed_tiles").transform;
			gameObject.GetComponent<tk2dSprite>().SortingOrder=12;
			iTween.RotateTo(gameObject, iTween.Hash("z", 1080f, "islocal", true, "time", 0.2f, "easeType", iTween.EaseType.easeInOutSine));
			GameObject.Find("random" + Random.Range(2, 8)).GetComponent<AudioSource>().Play();
			if(other.name=="crack2")
			{
			GameObject.Find("tile2").transform.localScale= new Vector3(1f,1f,1f);			
			iTween.MoveTo(GameObject.Find("tile2"), iTween.Hash("x", 1.65f, "y", 1.65f, "islocal", true, "time", 1f, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", "childs2", "oncompletetarget", gameObject));
			GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().tiles_in();
			GameObject.Find("crack3").GetComponent<BoxCollider>().enabled=true;
			}
			
		}
		if (gameObject.transform.name=="tile3" && other.name=="crack3")
		{
			Destroy(gameObject.GetComponent<s2_drag>());
			Destroy(gameObject.GetComponent<s2_col>());
			Destroy(gameObject.GetComponent<BoxCollider>());
			Destroy(gameObject.GetComponent<ScaleBtnEffect>());
			gameObject.transform.parent = GameObject.Find("fixed_tiles").transform;
			gameObject.GetComponent<tk2dSprite>().SortingOrder=12;
			iTween.RotateTo(gameObject, iTween.Hash("z", 1080f, "islocal", true, "time", 0.2f, "easeType", iTween.EaseType.easeInOutSine));
			GameObject.Find("random" + Random.Range(2, 8)).GetComponent<AudioSource>().Play();
			if(other.name=="crack3")
			{
			GameObject.Find("tile3").transform.localScale= new Vector3(1f,1f,1f);			
			iTween.MoveTo(GameObject.Find("tile3"), iTween.Hash("x", -1.63f, "y", 0.85f, "islocal", true, "time", 1f, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", "childs3", "oncompletetarget", gameObject));
			GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().tiles_in();
			GameObject.Find("crack4").GetComponent<BoxCollider>().enabled=true;
			// Only the tile3 step turns its own crack's collider back off after enabling the next
			// one.
			GameObject.Find("crack3").GetComponent<BoxCollider>().enabled=false;
			}
			
		}
		if (gameObject.transform.name=="tile4" && other.name=="crack4")
		{
			Destroy(gameObject.GetComponent<s2_drag>());
			Destroy(gameObject.GetComponent<s2_col>());
			Destroy(gameObject.GetComponent<BoxCollider>());
			Destroy(gameObject.GetComponent<ScaleBtnEffect>());
			gameObject.transform.parent = GameObject.Find("fixed_tiles").transform;
			gameObject.GetComponent<tk2dSprite>().SortingOrder=12;
			iTween.RotateTo(gameObject, iTween.Hash("z", 1080f, "islocal", true, "time", 0.2f, "easeType", iTween.EaseType.easeInOutSine));
			GameObject.Find("random" + Random.Range(2, 8)).GetComponent<AudioSource>().Play();
			if(other.name=="crack4")
			{
			GameObject.Find("tile4").transform.localScale= new Vector3(1f,1f,1f);			
			iTween.MoveTo(GameObject.Find("tile4"), iTween.Hash("x", 0.02f, "y", 2.48f, "islocal", true, "time", 1f, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", "childs4", "oncompletetarget", gameObject));
			// tile4 ends the chain; it enables no further crack.
			GameObject.Find("Arrow6").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
			}
			
		}
		
	}	// sponges
	/// <summary>
	/// OnTriggerStay runs on every physics step while the contact lasts, so each increment below is
	/// per step, not per frame.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (gameObject.transform.name=="sponge1")
		{
			// sponge1 works on the try1 and try2 contacts, sponge2 on try3 and try4, and sponge3
			// on try5 and try6.
			if(other.tag=="try1")
			{
				
				// Alpha climbs by 0.007 per step while below 1. Starting from 0, it needs 143
				// steps, because 143 × 0.007 = 1.001; at Unity's default 0.02 s fixed step, that
				// is about 2.9 s of contact.
				if (GameObject.Find("stain1").GetComponent<tk2dSprite>().color.a<1)
				{
					// Each step rewrites the sprite's RGB to white and keeps only the increased
					// alpha.
					GameObject.Find("stain1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain1").GetComponent<tk2dSprite>().color.a + 0.007f);
					// drop is shared by stain1 and stain2 and loses 0.004 alpha per step for
					// either. Over 143 steps on one stain, that is 0.572 in total.
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a -0.004f);
				}
				else
				{
					// Once alpha is at or above 1, this branch runs on any later stay step with
					// this tag. That means the voice can replay until the contact ends.
					GameManager.Instance.check1=true;
					GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					// The collider is removed from the stain object itself, which is found by
					// name, not from other.
					Destroy(GameObject.Find("stain1").GetComponent<BoxCollider>());	
					// Range(4, 6) yields only voice4 or voice5.
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}
			if(other.tag=="try2")
				{
				
				if (GameObject.Find("stain2").GetComponent<tk2dSprite>().color.a<1)
				{
					GameObject.Find("stain2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain2").GetComponent<tk2dSprite>().color.a + 0.007f);
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a -0.004f);
				}
				else
				{
					GameManager.Instance.check2=true;
					GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					Destroy(GameObject.Find("stain2").GetComponent<BoxCollider>());	
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}
		}
		if (gameObject.transform.name=="sponge2")
		{
			if(other.tag=="try3")
			{
				
				if (GameObject.Find("stain3").GetComponent<tk2dSprite>().color.a<1)
				{
					// sponge2 and sponge3 fade only their stains and do not touch drop.
					GameObject.Find("stain3").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain3").GetComponent<tk2dSprite>().color.a + 0.007f); 
				}
				else
				{
					GameManager.Instance.check3=true;
					GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					Destroy(GameObject.Find("stain3").GetComponent<BoxCollider>());	
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}
			if(other.tag=="try4")
				{
				
				if (GameObject.Find("stain4").GetComponent<tk2dSprite>().color.a<1)
				{
					GameObject.Find("stain4").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain4").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else
				{
					GameManager.Instance.check4=true;
					GameObject.Find("Arrow6").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					Destroy(GameObject.Find("stain4").GetComponent<BoxCollider>());	
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}
		}
		if (gameObject.transform.name=="sponge3")
		{
			if(other.tag=="try5")
			{
				
				if (GameObject.Find("stain5").GetComponent<tk2dSprite>().color.a<1)
				{
					GameObject.Find("stain5").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain5").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else
				{
					GameManager.Instance.check5=true;
					GameObject.Find("Arrow7").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					Destroy(GameObject.Find("stain5").GetComponent<BoxCollider>());	
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}
			if(other.tag=="try6")
			{
				
				if (GameObject.Find("stain6").GetComponent<tk2dSprite>().color.a<1)
				{
					GameObject.Find("stain6").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("stain6").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else
				{
					GameManager.Instance.check6=true;
					GameObject.Find("Arrow8").GetComponent<tk2dSprite>().color= new Color(1f, 1f, 1f, 0f);
					Destroy(GameObject.Find("stain6").GetComponent<BoxCollider>());	
					GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
				}
			}		
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The dustbin branch fires when the dustbin has exactly 12 direct children, counting any
		// it had before waste arrived. The shared flag lets only one instance run it.
		if(GameObject.Find("dustbin").transform.childCount==12 && !GameManager.Instance.first_check)
		{
			Destroy(GameObject.Find("dustbin").GetComponent<s2_drag>());
			Destroy(GameObject.Find("dustbin").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("dustbin").GetComponent<s2_col>());			
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().dustbin_out();
			GameObject.Find("voice" + Random.Range(1, 6)).GetComponent<AudioSource>().Play();
			// Reparenting testchild raises the count to 13, so the count test no longer matches
			// after this block.
			GameObject.Find("testchild").transform.parent = GameObject.Find("dustbin").transform;
			GameObject.Find("stars1").GetComponent<ParticleSystem>().Play();
			GameManager.Instance.first_check=true;
		}
		// This block requires both stain checks of a pair to be set. Because first_check is per
		// instance, each s2_col still alive at that moment runs it once.
		if(GameManager.Instance.check1 && GameManager.Instance.check2 && !first_check)
		{	
			Destroy(GameObject.Find("sponge1").GetComponent<s2_drag>());
			Destroy(GameObject.Find("sponge1").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("sponge1").GetComponent<s2_col>());
			// The voice ranges narrow per sponge: voice2 to voice5 here, voice3 to voice5 for
			// sponge2, and voice4 or voice5 for sponge3.
			GameObject.Find("voice" + Random.Range(2, 6)).GetComponent<AudioSource>().Play();
			// sponge1_out, sponge2_out and sponge3_out are each called only after that sponge's
			// own components are scheduled for destruction.
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().sponge1_out();
			first_check=true;
		}
		
		if(GameManager.Instance.check3 && GameManager.Instance.check4 && !sec_check)
		{
			Destroy(GameObject.Find("sponge2").GetComponent<s2_drag>());
			Destroy(GameObject.Find("sponge2").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("sponge2").GetComponent<s2_col>());
			GameObject.Find("voice" + Random.Range(3, 6)).GetComponent<AudioSource>().Play();
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().sponge2_out();
			sec_check=true;
		}
		if(GameManager.Instance.check5 && GameManager.Instance.check6 && !third_check)
		{
			Destroy(GameObject.Find("sponge3").GetComponent<s2_drag>());
			Destroy(GameObject.Find("sponge3").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("sponge3").GetComponent<s2_col>());
			GameObject.Find("voice" + Random.Range(4, 6 )).GetComponent<AudioSource>().Play();
			GameObject.Find("s2_swimpool").GetComponent<s2_swimpool>().sponge3_out();			 
			third_check=true;
		}
	}
}
