/*
 * Drives the cleaning steps of one washroom scene, and one copy of it sits on each draggable tool:
 * sponge1, sponge2, sponge3 and tool2. Each copy checks its own GameObject's name to decide which
 * branch applies. Sponges fade stain sprites in while they rest inside tagged triggers and, at
 * full alpha, set shared flags on GameManager.Instance. tool2 instead plays an iTween chain
 * (rotate, play1, move, add_drag) each time it enters a tagged trigger. Update watches the shared
 * flags and the per-copy counter, then strips a finished tool of its drag, collider and this
 * script and tells s3_washroom to run the matching *_out method.
 */
using UnityEngine;

public class s3_col : MonoBehaviour {

	/// <summary>
	/// Counts the tool2 animation chains that have reached add_drag. Only the tool2 copy ever
	/// raises it, because add_drag is only called back on tool2; the copies on the sponges keep it
	/// at 0.
	/// </summary>
	public int check;

	#region unity

	/// <summary>
	/// Every copy runs this. The shared GameManager flags are therefore cleared as many times as
	/// there are copies, but all of these writes set them to false.
	/// </summary>
	void Start () 
	{
		// Each copy also zeroes its own counter. From here on, tool2's try2 branch stays blocked
		// until the first add_drag sets tool2_check2.
		GameManager.Instance.first_check = false;
		GameManager.Instance.check1 = false;
		GameManager.Instance.check2 = false;
		GameManager.Instance.check3 = false;
		GameManager.Instance.check4 = false;
		GameManager.Instance.check5 = false;
		GameManager.Instance.check6 = false;
		GameManager.Instance.check7 = false;
		GameManager.Instance.check8 = false;
		GameManager.Instance.tool2_check1 = false;
		GameManager.Instance.tool2_check2 = false;
		GameManager.Instance.tool3_check1 = false;
		GameManager.Instance.tool3_check2 = false;
		GameManager.Instance.tool2_check = false;
		check = 0;
	}
	
	/// <summary>
	/// Runs once per physics step for each trigger collider overlapping this one. Stain alpha
	/// therefore grows in fixed steps instead of with frame time: starting from 0, 0.007 per step
	/// needs 143 steps to reach 1 (0.007 × 143 = 1.001).
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (this.gameObject.transform.name == "sponge1") 
		{
			if (other.tag == "try1")
			{
				// While the stain is below full alpha it fades in a little. Once it reaches 1 or
				// more, the else branch runs instead on any further stay callback for this tag.
				if (GameObject.Find("stain1").GetComponent<tk2dSprite>().color.a < 1)
				{
					// The colour is rebuilt as pure white, so any tint the sprite had is replaced
					// and only alpha carries progress.
					GameObject.Find("stain1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain1").GetComponent<tk2dSprite>().color.a + 0.007f);
					// Only stains 1 and 2 also fade the "drop" sprite, by 0.004 per step. Over the
					// 143 steps of one full stain that is about 0.57 of alpha.
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a - 0.004f);
				}
				else{
					// check1 through check8 must all be true before Update finishes sponge1.
					GameManager.Instance.check1 = true;
					// For an int range, Unity's Random.Range excludes the upper bound, so this
					// plays one of random2 through random7.
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					// Removing the stain's BoxCollider ends trigger contact with that collider.
					// The code relies on this to keep the completion steps from firing again.
					Destroy(GameObject.Find("stain1").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try2")
			{
				if (GameObject.Find("stain2").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain2").GetComponent<tk2dSprite>().color.a + 0.007f);
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a - 0.004f);
				}
				else{
					GameManager.Instance.check2 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain2").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try3")
			{
				if (GameObject.Find("stain3").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain3").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check3 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain3").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try4")
			{
				if (GameObject.Find("stain4").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain4").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check4 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain4").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try5")
			{
				if (GameObject.Find("stain5").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain5").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain5").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check5 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain5").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try6")
			{
				if (GameObject.Find("stain6").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain6").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain6").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check6 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain6").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try7")
			{
				if (GameObject.Find("stain7").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain7").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain7").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check7 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow7").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain7").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try8")
			{
				if (GameObject.Find("stain8").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain8").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain8").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.check8 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow8").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain8").GetComponent<BoxCollider>());
				}
			}
		}

		// sponge2 has two stains, stain9 and stain10, and its own flags. It reuses Arrow1 and
		// Arrow2 rather than further arrows.
		if (this.gameObject.transform.name == "sponge2") 
		{
			if (other.tag == "try9")
			{
				if (GameObject.Find("stain9").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain9").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain9").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.tool3_check1 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain9").GetComponent<BoxCollider>());
				}
			}
			
			if (other.tag == "try10")
			{
				if (GameObject.Find("stain10").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("stain10").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain10").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameManager.Instance.tool3_check2 = true;
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("stain10").GetComponent<BoxCollider>());
				}
			}
		}

		// sponge3 needs one target and keeps no flag. When the target completes, it tears itself
		// down here instead of waiting for Update.
		if (this.gameObject.transform.name == "sponge3") 
		{
			if (other.tag == "try11")
			{
				if (GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a < 1)
				{
					GameObject.Find("shamp1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a + 0.007f);
				}
				else{
					GameObject.Find("Arrow9").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
					Destroy(GameObject.Find("shamp1").GetComponent<BoxCollider>());
					Destroy(GameObject.Find("sponge3").GetComponent<s3_drag>());
					// Destroy is deferred to the end of the frame, so the remaining lines below
					// still run in this call.
					Destroy(GameObject.Find("sponge3").GetComponent<s3_col>());
					Destroy(GameObject.Find("sponge3").GetComponent<BoxCollider>());
					GameObject.Find("random"+ Random.Range(2,8)).GetComponent<AudioSource>().Play();
					GameObject.Find("s3_washroom").GetComponent<s3_washroom>().sponge3_out();
				}
			}
		}
	}

	/// <summary>
	/// Fires once when tool2 first touches a trigger. Removing s3_drag stops the player moving it
	/// while iTween snaps and rotates it in place.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (this.gameObject.transform.name == "tool2") 
		{
			if (other.tag == "try1")
			{
				Destroy(this.gameObject.GetComponent<s3_drag>());
				Destroy(GameObject.Find("crack1").GetComponent<BoxCollider>());
				// Snaps tool2 to a fixed local spot for this crack before the rotation starts.
				this.gameObject.transform.localPosition = new Vector3 (0.42f, -0.83f);
				// Rotates to local z 325 over 0.8 s with a bounce ease. oncompletetarget sends the
				// play1 callback back to this component.
				iTween.RotateTo(GameObject.Find("tool2"),iTween.Hash("z",325f,"islocal",true,"time",0.8f,
				                                                    "easetype",iTween.EaseType.easeOutBounce,
				                                                    "oncomplete","play1","oncompletetarget",this.gameObject));
				GameManager.Instance.tool2_check1 = false;
			}

			// try2 is accepted only while tool2_check2 is true. Start clears it and the first
			// add_drag sets it, so the try2 crack can only be worked after a full chain has
			// finished.
			if (other.tag == "try2" && GameManager.Instance.tool2_check2) 
			{
				Destroy(this.gameObject.GetComponent<s3_drag>());
				Destroy(GameObject.Find("crack2").GetComponent<BoxCollider>());
				this.gameObject.transform.localPosition = new Vector3 (0.47f, 1.05f);
				iTween.RotateTo(GameObject.Find("tool2"),iTween.Hash("z",325f,"islocal",true,"time",0.8f,
				                                                    "easetype",iTween.EaseType.easeOutBounce,
				                                                    "oncomplete","play1","oncompletetarget",this.gameObject));
				GameManager.Instance.tool2_check2 = false;
			}
		}
	}
	
	/// <summary>
	/// Second link of the chain: starts the spray particles, waits 1 s, then moves tool2 back to
	/// (2.98, -1.9) over 0.8 s and calls add_drag.
	/// </summary>
	void play1()
	{
		GameObject.Find("spray1").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("tool2"),iTween.Hash("x",2.98f,"y",-1.9f,"islocal",true,"delay",1f,
		                                                   "time",0.8f,
		                                                   "easetype",iTween.EaseType.easeOutBack,
		                                                   "oncomplete","add_drag","oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// Last link: puts tool2 back to a near-zero rotation, hands it back to the player by re-adding
	/// s3_drag, and counts one finished chain.
	/// </summary>
	void add_drag()
	{
		GameObject.Find ("tool2").transform.localRotation = Quaternion.Euler (1, 1, 1);
		iTween.Resume (GameObject.Find ("tool2"));
		GameObject.Find ("tool2").AddComponent<s3_drag> ();
		GameManager.Instance.tool2_check2 = true;
		check += 1;

		// After the first chain Arrow2 is hidden; after the second, Arrow1 is hidden.
		if (check == 1) 
		{
			GameObject.Find("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
		if (check == 2) 
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
	}

	/// <summary>
	/// Runs in every live copy, so any copy that sees the flags complete may do the teardown. The
	/// first_check flag stops the sponge1 block from repeating.
	/// </summary>
	void Update () 
	{
		if (GameManager.Instance.check1 && GameManager.Instance.check2 && 
            GameManager.Instance.check3 && GameManager.Instance.check4 &&
            GameManager.Instance.check5 && GameManager.Instance.check6 && 
            GameManager.Instance.check7 && GameManager.Instance.check8 && !GameManager.Instance.first_check) 
		{
			// sponge1 loses drag, this script and its collider. It is then handed to
			// s3_washroom.sponge1_out, and one of voice1 to voice3 plays.
			Destroy(GameObject.Find("sponge1").GetComponent<s3_drag>());
			Destroy(GameObject.Find("sponge1").GetComponent<s3_col>());
			Destroy(GameObject.Find("sponge1").GetComponent<BoxCollider>());
			GameObject.Find("voice"+ Random.Range(1,4)).GetComponent<AudioSource>().Play();
			GameObject.Find("s3_washroom").GetComponent<s3_washroom>().sponge1_out();
			GameManager.Instance.first_check = true;
		}

		// check only reaches 2 in the tool2 copy. That copy destroys its own s3_col here, so this
		// block stops running after the current frame.
		if (check == 2 && !GameManager.Instance.tool2_check) 
		{
			Destroy(GameObject.Find("tool2").GetComponent<s3_drag>());
			Destroy(GameObject.Find("tool2").GetComponent<s3_col>());
			Destroy(GameObject.Find("tool2").GetComponent<BoxCollider>());
			// Stops any iTween still running on tool2 before it is handed to tool2_out.
			iTween.Stop(GameObject.Find("tool2"));
			GameObject.Find("voice"+ Random.Range(1,4)).GetComponent<AudioSource>().Play();
			GameObject.Find("s3_washroom").GetComponent<s3_washroom>().tool2_out();
		}

		// Shares first_check with the sponge1 block. Whichever of the two blocks runs first sets
		// it, and that makes the other condition false.
		if (GameManager.Instance.tool3_check1 && GameManager.Instance.tool3_check2 && !GameManager.Instance.first_check) 
		{
			Destroy(GameObject.Find("sponge2").GetComponent<s3_drag>());
			Destroy(GameObject.Find("sponge2").GetComponent<s3_col>());
			Destroy(GameObject.Find("sponge2").GetComponent<BoxCollider>());
			GameObject.Find("voice"+ Random.Range(1,4)).GetComponent<AudioSource>().Play();
			GameObject.Find("s3_washroom").GetComponent<s3_washroom>().sponge2_out();
			GameManager.Instance.first_check = true;
		}
	}

	#endregion
}
