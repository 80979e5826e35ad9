/*
 * Runs one swimming-pool cleaning scene as a chain of iTween animations, where each tween's
 * oncomplete callback starts the next step and public methods such as dustbin_out, rotate1 and
 * shower_out pick the chain up again. Start resets the shared GameManager counters and flags,
 * starts two walking figures, and floats six items on looping tweens. Draining the water, clearing
 * the items, then three tool-and-sponge rounds, a shower, and four tiles follow in that order,
 * with draggable components added only when each step is reached. Update watches the tile holder
 * and plays the ending once, when four tiles are inside it.
 */
using UnityEngine;
using System.Collections;

public class s2_swimpool : MonoBehaviour
{
	/// <summary>
	/// Both walkers start through Invoke with zero delay, and each then keeps itself moving through
	/// its own oncomplete chain. The GameManager fields and tiles_check are reset here, so a reload
	/// through home or replay starts with a tile_count of zero and with the ending not yet played.
	/// </summary>
	void Start()
	{
		leftArrow1 (4.03f, -1.27f);
		Invoke ("man1", 0f);
		Invoke ("man2", 0f);

		// randx and randy are drawn once and shared by items 1 to 5, so those items drift toward
		// the same target coordinates. item6 draws its own x value.
		randx = Random.Range (-1.89f, 3.55f);
		randy = Random.Range (1.56f, 0.55f);

		GameManager.Instance.tile_count = 0;
		GameManager.Instance.first_check = false;
		tiles_check = false;

		GameManager.Instance.scene_count = 0;
		GameManager.Instance.check1 = false;
		GameManager.Instance.check2 = false;
		GameManager.Instance.check3 = false;
		GameManager.Instance.check4 = false;
		GameManager.Instance.check5 = false;
		GameManager.Instance.check6 = false;

		// Each item ping-pongs for 12 seconds each way, with delays of 0.1 or 0.3 seconds so
		// neighbouring items do not move in step. Some tweens pass only x or only y, so those
		// items move along a single axis.
		iTween.MoveTo (GameObject.Find ("item1"), iTween.Hash ("x", randx, "y", randy, "islocal", true, "delay", 0.1f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("item2"), iTween.Hash ("y", randy, "islocal", true, "delay", 0.3f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("item3"), iTween.Hash ("y", randy, "islocal", true, "delay", 0.1f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("item4"), iTween.Hash ("x", randx, "islocal", true, "delay", 0.3f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("item5"), iTween.Hash ("y", randy, "islocal", true, "delay", 0.1f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("item6"), iTween.Hash ("x", Random.Range (2.78f, 1.09f), "islocal", true, "delay", 0.3f, 
		                                                       "time", 12f, "easetype", iTween.EaseType.easeInOutQuad, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// Valve tap step. It hides Arrow1 and disables the valve button so a second tap cannot start
	/// the sequence again. The valve turns to z = 1080 degrees, which is three full turns, in one
	/// second, and then calls suck_water. The floating items are frozen where they are, because
	/// blink_all later pulses them in place.
	/// </summary>
	void tap_valve()
	{
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("valve").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("pump_sound").GetComponent<AudioSource>().Play();
		iTween.RotateTo (GameObject.Find ("valve"), iTween.Hash ("z", 1080f, "islocal", true, 
		                                                        "time", 1.0f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "suck_water", "oncompletetarget", gameObject));

		// This loop covers item1 to item6, the same six items that Start set moving.
		for(int i = 1; i <= 6; i++)
		{
			iTween.Stop(GameObject.Find("item"+i));
		}
	}
	/// <summary>
	/// This is the valve tween's oncomplete target. It only starts the clean coroutine.
	/// </summary>
	void suck_water()
	{
		StartCoroutine (clean ());
	}
	/// <summary>
	/// After a 0.5 second pause, both water sprites lose 0.007 alpha on each pass, and each pass
	/// waits at least 0.01 seconds. Starting from alpha 1, the loop takes about 143 passes, so the
	/// fade lasts at least 1.43 seconds. The loop ends on water1's alpha only, and water2 is
	/// assumed to fade in step with it.
	/// </summary>
	IEnumerator clean()
	{
		yield return new WaitForSeconds (0.5f);
		while(GameObject.Find("water1").GetComponent<tk2dSprite>().color.a > 0)
		{
			// The colour is rebuilt as white each time, so any tint on the water sprites is
			// replaced and only the alpha carries over.
			GameObject.Find("water1").GetComponent<tk2dSprite>().color = new Color(1,1,1, GameObject.Find("water1").GetComponent<tk2dSprite>().color.a -0.007f);
			GameObject.Find("water2").GetComponent<tk2dSprite>().color = new Color(1,1,1, GameObject.Find("water2").GetComponent<tk2dSprite>().color.a -0.007f);
			yield return new WaitForSeconds(0.01f);
		}

		Debug.Log ("A");
		// The pump sound stops only after the fade has finished. The dustbin then slides in to
		// local (0.23, -2.93), and blink_all runs when it arrives.
		GameObject.Find ("pump_sound").GetComponent<AudioSource>().Stop();
		iTween.MoveTo (GameObject.Find ("dustbin"), iTween.Hash ("x", .23f, "y", -2.93f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "blink_all", "oncompletetarget", gameObject));
	}
	/// <summary>
	/// Every item from item1 to item11 pulses between its scale and (1.1, 0.95) in a loop, and each
	/// one gets an s2_drag component. This range is wider than the six items moved in Start, so the
	/// scene needs objects named item1 through item11.
	/// </summary>
	void blink_all()
	{
		for(int i = 1; i <= 11; i++)
		{
			iTween.ScaleTo(GameObject.Find("item"+i), iTween.Hash("x", 1.1f, "y", 0.95f, 
			                                                      "time", 0.8f, "easetype", iTween.EaseType.easeOutQuad, "loopType", iTween.LoopType.pingPong));
		}

		for(int i = 1; i <= 11; i++)
		{
			GameObject.Find("item"+i).AddComponent<s2_drag>();
		}
	}

	/// <summary>
	/// Public entry that resumes the chain once the dustbin step is finished. The dustbin slides
	/// down to y = -5.11, and tool1_in runs when it gets there.
	/// </summary>
	public void dustbin_out()
	{
		iTween.MoveTo (GameObject.Find ("dustbin"), iTween.Hash ("x", .23f, "y", -5.11f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "tool1_in", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The dustbin's Rigidbody is destroyed before the first tool arrives, so the dustbin no longer
	/// takes part in physics after it has left.
	/// </summary>
	void tool1_in()
	{
		Destroy (GameObject.Find ("dustbin").GetComponent<Rigidbody>());
		iTween.MoveTo (GameObject.Find ("tool1"), iTween.Hash ("x", .87f, "y", -2.36f,  "islocal", true,
		                                                       "time", 1f, "easetype", iTween.EaseType.easeOutQuart, "oncomplete", "sponge1_in", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The sponge comes in only after tool1 has arrived. tool1 becomes draggable only after the
	/// sponge is in place, so the player cannot move the tool before both objects are set.
	/// </summary>
	void sponge1_in()
	{
		iTween.MoveTo (GameObject.Find ("sponge1"), iTween.Hash ("x", -0.92f, "y", -2.55f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tool1", "oncompletetarget", gameObject));
	}
	void drag_tool1()
	{
		GameObject.Find("tool1").AddComponent<s2_drag>();
		GameObject.Find("tool1").AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Public entry for the first tool. It turns tool1 to 113 degrees at constant speed over one
	/// second, and then drop_down runs.
	/// </summary>
	public void rotate1()
	{
		iTween.RotateTo (GameObject.Find ("tool1"), iTween.Hash ("z", 113f, "islocal", true, 
		                                                        "time", 1f, "easetype", iTween.EaseType.moveConstant, "oncomplete", "drop_down", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The drop is reparented to sponge1 before it moves, so its local target (0, 0.04) is measured
	/// from the sponge, and the drop moves along with the sponge afterwards. Its sorting order is
	/// raised to 12 at the same moment the move starts.
	/// </summary>
	void drop_down()
	{
		GameObject.Find ("drop").transform.parent = GameObject.Find ("sponge1").transform;
		iTween.MoveTo (GameObject.Find ("drop"), iTween.Hash ("x", 0f, "y", 0.04f, "islocal", true,
		                                                       "time", 1f, "easetype", iTween.EaseType.moveConstant, "oncomplete", "tool1_out", "oncompletetarget", gameObject));
		GameObject.Find ("drop").GetComponent<tk2dSprite> ().SortingOrder = 12;
	}

	/// <summary>
	/// The rotation is set back to zero before tool1 slides off to x = 6. The sponge becomes
	/// draggable only after the tool has left.
	/// </summary>
	void tool1_out()
	{
		GameObject.Find ("tool1").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
		iTween.MoveTo (GameObject.Find ("tool1"), iTween.Hash ("x", 6f, "y", -1.88f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "drag_sponge1", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// sponge1 gets dragging, the s2_col component and the scale effect. Arrow3 and Arrow4 are
	/// placed at the spots this round marks.
	/// </summary>
	void drag_sponge1()
	{
		GameObject.Find("sponge1").AddComponent<s2_drag>();
		GameObject.Find("sponge1").AddComponent<s2_col>();
		GameObject.Find("sponge1").AddComponent<ScaleBtnEffect>();

		downArrow3 (-1.79f, 0.92f);
		downArrow4 (3.74f, 2.21f);
	}

	/// <summary>
	/// Public entry for ending the first round. The sponge slides off to x = -6.21, and the second
	/// tool comes in after that. The second and third rounds repeat the first round's order and
	/// positions.
	/// </summary>
	public void sponge1_out()
	{
		iTween.MoveTo (GameObject.Find ("sponge1"), iTween.Hash ("x", -6.21f, "y", -2.55f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "tool2_in", "oncompletetarget", gameObject));
	}

	void tool2_in()
	{
		iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", .87f, "y", -2.36f,  "islocal", true,
		                                                       "time", 1f, "easetype", iTween.EaseType.easeOutQuart, "oncomplete", "sponge2_in", "oncompletetarget", gameObject));
	}

	void sponge2_in()
	{
		iTween.MoveTo (GameObject.Find ("sponge2"), iTween.Hash ("x", -0.92f, "y", -2.55f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tool2", "oncompletetarget", gameObject));
	}
	void drag_tool2()
	{
		GameObject.Find("tool2").AddComponent<s2_drag>();
		GameObject.Find("tool2").AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// The second tool turns to 64 degrees, not 113, and sprays particles instead of dropping
	/// anything.
	/// </summary>
	public void rotate2()
	{
		iTween.RotateTo (GameObject.Find ("tool2"), iTween.Hash ("z", 64f, "islocal", true, 
		                                                        "time", 1f, "easetype", iTween.EaseType.moveConstant, "oncomplete", "spray_it", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// spray1 starts right away, while move_out waits two seconds before taking the tool away.
	/// </summary>
	void spray_it()
	{
		GameObject.Find ("spray1").GetComponent<ParticleSystem>().Play();
		StartCoroutine (move_out ());
	}
	/// <summary>
	/// Here the rotation is reset in the same frame the exit tween starts, not before it as in
	/// tool1_out. drag_sponge2 runs once the tool is off screen.
	/// </summary>
	IEnumerator move_out()
	{
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", 6f, "y", -1.88f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "drag_sponge2", "oncompletetarget", gameObject));
		GameObject.Find ("tool2").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
	}

	/// <summary>
	/// Same setup as the first sponge. Arrow5 and Arrow6 are moved to the second set of marked
	/// spots.
	/// </summary>
	void drag_sponge2()
	{
		GameObject.Find("sponge2").AddComponent<s2_drag>();
		GameObject.Find("sponge2").AddComponent<s2_col>();
		GameObject.Find("sponge2").AddComponent<ScaleBtnEffect>();

		downArrow5 (0.69f, 2.14f);
		downArrow6 (1.26f, 0.30f);

	}

	/// <summary>
	/// Public entry for ending the second round. It follows the same exit path, and the third tool
	/// comes in after it.
	/// </summary>
	public void sponge2_out()
	{
		iTween.MoveTo (GameObject.Find ("sponge2"), iTween.Hash ("x", -6.21f, "y", -2.55f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "tool3_in", "oncompletetarget", gameObject));
	}
	void tool3_in()
	{
		iTween.MoveTo (GameObject.Find ("tool3"), iTween.Hash ("x", .87f, "y", -2.36f,  "islocal", true,
		                                                       "time", 1f, "easetype", iTween.EaseType.easeOutQuart, "oncomplete", "sponge3_in", "oncompletetarget", gameObject));
	}
	void sponge3_in()
	{
		iTween.MoveTo (GameObject.Find ("sponge3"), iTween.Hash ("x", -0.92f, "y", -2.55f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tool3", "oncompletetarget", gameObject));
	}
	void drag_tool3()
	{
		GameObject.Find("tool3").AddComponent<s2_drag>();
		GameObject.Find("tool3").AddComponent<ScaleBtnEffect>();
	}

	public void rotate3()
	{
		iTween.RotateTo (GameObject.Find ("tool3"), iTween.Hash ("z", 64f, "islocal", true, 
		                                                        "time", 1f, "easetype", iTween.EaseType.moveConstant, "oncomplete", "spray_it2", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The third round uses spray2 and the same two-second delay before tool3 leaves.
	/// </summary>
	void spray_it2()
	{
		GameObject.Find ("spray2").GetComponent<ParticleSystem>().Play();
		StartCoroutine (move_out2 ());
	}
	IEnumerator move_out2()
	{
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("tool3"), iTween.Hash ("x", 6f, "y", -1.88f,  "islocal", true,
		                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "drag_sponge3", "oncompletetarget", gameObject));
		GameObject.Find ("tool3").transform.localRotation = Quaternion.Euler (0f, 0f, 0f);
	}

	/// <summary>
	/// The last sponge round places Arrow7 and Arrow8.
	/// </summary>
	void drag_sponge3()
	{
		GameObject.Find("sponge3").AddComponent<s2_drag>();
		GameObject.Find("sponge3").AddComponent<s2_col>();
		GameObject.Find("sponge3").AddComponent<ScaleBtnEffect>();

		downArrow7 (-2.51f, -1.47f);
		downArrow8 (-0.52f, -0.26f);
	}

	/// <summary>
	/// After the third sponge leaves, the shower comes in, not another tool.
	/// </summary>
	public void sponge3_out()
	{
		iTween.MoveTo (GameObject.Find ("sponge3"), iTween.Hash ("x", -6.21f, "y", -2.55f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "shower_in", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// The shower moves to (-2.94, 1.49) and only then becomes draggable. It gets no s2_col
	/// component, unlike the sponges and tiles.
	/// </summary>
	void shower_in()
	{
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", -2.94f, "y", 1.49f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_shower", "oncompletetarget", gameObject));
	}
	void drag_shower()
	{
		GameObject.Find("shower").AddComponent<s2_drag>();
		GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
	}

	/// <summary>
	/// Public entry for ending the shower step. The shower slides to x = -7, and tiles_in runs as
	/// the first tile step.
	/// </summary>
	public void shower_out()
	{
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", -7f, "y", 1.49f,  "islocal", true,
		                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "tiles_in", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Each call raises tile_count by one and brings in the matching tile. The shower's exit
	/// produces the first call, and tiles_in is public so the later calls can come from elsewhere.
	/// For example, the second call sees a count of 2, moves tile2 to (0, -2.28), and places Arrow4
	/// at (3.78, 0.77). Any call past the fourth still raises the count but matches no branch.
	/// </summary>
	public void tiles_in()
	{
		GameManager.Instance.tile_count ++;
		Debug.Log (GameManager.Instance.tile_count);
		if(GameManager.Instance.tile_count == 1)
		{
			iTween.MoveTo (GameObject.Find ("tile1"), iTween.Hash ("x", 0f, "y", -2.28f,  "islocal", true,
			                                                         "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tiles", "oncompletetarget", gameObject));
			downArrow3(-0.32f, 1.68f);
		}
		if(GameManager.Instance.tile_count == 2)
		{
			iTween.MoveTo (GameObject.Find ("tile2"), iTween.Hash ("x", 0f, "y", -2.28f,  "islocal", true,
			                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tiles", "oncompletetarget", gameObject));
			downArrow4(3.78f, 0.77f);
		}
		if(GameManager.Instance.tile_count == 3)
		{
			iTween.MoveTo (GameObject.Find ("tile3"), iTween.Hash ("x", 0f, "y", -2.28f,  "islocal", true,
			                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tiles", "oncompletetarget", gameObject));
			downArrow5(0.51f, -0.03f);
		}
		if(GameManager.Instance.tile_count == 4)
		{
			iTween.MoveTo (GameObject.Find ("tile4"), iTween.Hash ("x", 0f, "y", -2.28f,  "islocal", true,
			                                                       "time", 0.8f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "drag_tiles", "oncompletetarget", gameObject));
			downArrow6(2.15f, 1.59f);
		}
	}

	/// <summary>
	/// drag_tiles reads tile_count when the tile's tween finishes, not when the tween starts. If
	/// the count changes during the 0.8 second move, the components go onto the tile that matches
	/// the new count.
	/// </summary>
	void drag_tiles()
	{
		if(GameManager.Instance.tile_count == 1)
		{
			GameObject.Find("tile1").AddComponent<s2_drag>();
			GameObject.Find("tile1").AddComponent<s2_col>();
			GameObject.Find("tile1").AddComponent<ScaleBtnEffect>();
		}
		if(GameManager.Instance.tile_count == 2)
		{
			GameObject.Find("tile2").AddComponent<s2_drag>();
			GameObject.Find("tile2").AddComponent<s2_col>();
			GameObject.Find("tile2").AddComponent<ScaleBtnEffect>();
		}
		if(GameManager.Instance.tile_count == 3)
		{
			GameObject.Find("tile3").AddComponent<s2_drag>();
			GameObject.Find("tile3").AddComponent<s2_col>();
			GameObject.Find("tile3").AddComponent<ScaleBtnEffect>();
		}
		if(GameManager.Instance.tile_count == 4)
		{
			GameObject.Find("tile4").AddComponent<s2_drag>();
			GameObject.Find("tile4").AddComponent<s2_col>();
			GameObject.Find("tile4").AddComponent<ScaleBtnEffect>();
		}
	}

	/// <summary>
	/// man1 walks to x = 4.37 at normal scale with its animation playing. man1_turn then flips it
	/// by setting x scale to -1 and walks it back to x = 2.66. That tween calls man1 again, so the
	/// walk loops for as long as the scene runs.
	/// </summary>
	void man1()
	{
		GameObject.Find ("man1").transform.localScale = new Vector3 (1f, 1f, 1f);
		GameObject.Find("man1").GetComponent<tk2dSpriteAnimator>().Play();
		iTween.MoveTo (GameObject.Find ("man1"), iTween.Hash ("x", 4.37f, "y", -3.00f,  "islocal", true,
		                                                       "time", 2.2f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "man1_turn", "oncompletetarget", gameObject));
	}
	void man1_turn()
	{
		GameObject.Find ("man1").transform.localScale = new Vector3 (-1f, 1f, 1f);
		iTween.MoveTo (GameObject.Find ("man1"), iTween.Hash ("x", 2.66f, "y", -3.00f,  "islocal", true,
		                                                       "time", 2.2f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "man1", "oncompletetarget", gameObject));
	}


	/// <summary>
	/// man2 moves along the vertical axis between y = 1.94 and y = 2.90. It is flipped on its y
	/// scale, not its x scale, at each turn.
	/// </summary>
	void man2()
	{
		GameObject.Find ("man2").transform.localScale = new Vector3 (1f, 1f, 1f);
		GameObject.Find("man2").GetComponent<tk2dSpriteAnimator>().Play();
		iTween.MoveTo (GameObject.Find ("man2"), iTween.Hash ("x", -4.42f, "y", 1.94f,  "islocal", true,
		                                                       "time", 2.2f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "man2_turn", "oncompletetarget", gameObject));
	}
	void man2_turn()
	{
		GameObject.Find ("man2").transform.localScale = new Vector3 (1f, -1f, 1f);
		iTween.MoveTo (GameObject.Find ("man2"), iTween.Hash ("x", -4.42f, "y", 2.90f,  "islocal", true,
		                                                       "time", 2.2f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "man2", "oncompletetarget", gameObject));
	}



	/// <summary>
	/// This runs when the end banner tween finishes, and plays the end_stars particles.
	/// </summary>
	void new_part()
	{
		GameObject.Find ("end_stars").GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// This runs once the rate button has arrived. It starts looping bounce pulses on home, rate
	/// and replay, and calls the ad manager's interstitial method.
	/// </summary>
	void scale_btns()
	{
		iTween.ScaleTo(GameObject.Find("home"), iTween.Hash("x", 1.1f, "y", 1.1f,
		                                                    "time", 0.8f, "easetype", iTween.EaseType.easeInOutBounce, "loopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 1.1f, "y", 1.1f, "delay", 0.1f,
		                                                    "time", 0.8f, "easetype", iTween.EaseType.easeInOutBounce, "loopType", iTween.LoopType.pingPong));
		iTween.ScaleTo(GameObject.Find("replay"), iTween.Hash("x", 1.1f, "y", 1.1f, "delay", 0.1f,
		                                                      "time", 0.8f, "easetype", iTween.EaseType.easeInOutBounce, "loopType", iTween.LoopType.pingPong));

		TsAdsManager.ShowChartboost ();
	}

	/// <summary>
	/// home loads scene 0 and replay loads scene 1. Both also clear scene_count.
	/// </summary>
	void home()
	{
		Application.LoadLevel (0);
		GameManager.Instance.scene_count = 0;
	}
	void replay()
	{
		Application.LoadLevel (1);
		GameManager.Instance.scene_count = 0;
	}
	void rate()
	{
		TsAdsManager.RateUs ();
	}

	/// <summary>
	/// Update checks every frame for four children under fixed_tiles. tiles_check makes the ending
	/// run only once per scene load. Removing that flag would restart all of these tweens and
	/// sounds on every frame once the fourth tile is in place.
	/// </summary>
	void Update()
	{
		if(GameObject.Find("fixed_tiles").transform.childCount == 4 && !tiles_check)
		{
			Debug.Log("next..");
			// The integer overload of Random.Range leaves out its upper bound, so one of voice1,
			// voice2 or voice3 plays.
			GameObject.Find("voice"+Random.Range(1,4)).GetComponent<AudioSource>().Play();
			GameObject.Find("stars2").GetComponent<ParticleSystem>().Play();
			GameObject.Find("stars3").GetComponent<ParticleSystem>().Play();

			// The three buttons arrive with 0.1, 0.3 and 0.5 second delays. Only the last one,
			// rate, triggers scale_btns, so the pulsing starts after all three are in place.
			iTween.MoveTo (GameObject.Find ("home"), iTween.Hash ("x", 2.07f, "y", 1.59f,  "islocal", true, "delay", 0.1f,
			                                                       "time", 1f, "easetype", iTween.EaseType.easeInCubic));
			iTween.MoveTo (GameObject.Find ("replay"), iTween.Hash ("x", 2.97f, "y", 0.72f,  "islocal", true, "delay", 0.3f,
			                                                        "time", 1f, "easetype", iTween.EaseType.easeInCubic));
			iTween.MoveTo (GameObject.Find ("rate"), iTween.Hash ("x", 3.74f, "y", -0.07f,  "islocal", true, "delay", 0.5f,
			                                                       "time", 1f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "scale_btns", "oncompletetarget", gameObject));

			iTween.MoveTo (GameObject.Find ("end"), iTween.Hash ("x", -0.23f, "y", 2.18f,  "islocal", true,
			                                                       "time", 1f, "easetype", iTween.EaseType.easeOutQuart, "oncomplete", "new_part", "oncompletetarget", gameObject));

			GameObject.Find ("end_scene").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find("end_sound").GetComponent<AudioSource>().Play();
			tiles_check = true;
		}
	}

	/// <summary>
	/// randx and randy are set once in Start and read only by the item tweens there. tiles_check is
	/// the once-only flag for the ending in Update.
	/// </summary>
	private float randx, randy;
	private bool tiles_check;

	/// <summary>
	/// Arrow1 is the only arrow driven by LeftArrowEffect. The arrow is hidden and its tweens are
	/// stopped, and any arrow effect already on it is removed. It is then moved, given a fresh
	/// effect and shown again, so calling this again while the arrow is animating restarts it at
	/// the new spot.
	/// </summary>
	public void leftArrow1(float pX, float pY)
	{
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow1"));	
		if (GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		}
		// Assigning a Vector2 to localPosition sets z to 0.
		GameObject.Find ("Arrow1").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow1").AddComponent<LeftArrowEffect>();
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Same pattern as leftArrow1, but with DownArrowEffect. These methods take local coordinates,
	/// so one arrow can mark different places in different steps. Arrow3 is used at (-1.79, 0.92)
	/// for the first sponge and at (-0.32, 1.68) for the first tile.
	/// </summary>
	public void downArrow3(float pX, float pY)
	{
		GameObject.Find ("Arrow3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow3"));	
		if (GameObject.Find("Arrow3").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow3").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow3").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow3").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow3").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Arrow4 is placed for the first sponge round and again when the second tile comes in.
	/// </summary>
	public void downArrow4(float pX, float pY)
	{
		GameObject.Find ("Arrow4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow4"));	
		if (GameObject.Find("Arrow4").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow4").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow4").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow4").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow4").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Arrow5 marks a spot in the second sponge round and again for the third tile.
	/// </summary>
	public void downArrow5(float pX, float pY)
	{
		GameObject.Find ("Arrow5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow5"));	
		if (GameObject.Find("Arrow5").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow5").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow5").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow5").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow5").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow5").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow5").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Arrow6 is used in the second sponge round and again for the fourth tile.
	/// </summary>
	public void downArrow6(float pX, float pY)
	{
		GameObject.Find ("Arrow6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow6"));	
		if (GameObject.Find("Arrow6").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow6").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow6").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow6").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow6").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow6").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow6").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Arrow7 is used only in the third sponge round.
	/// </summary>
	public void downArrow7(float pX, float pY)
	{
		GameObject.Find ("Arrow7").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow7"));	
		if (GameObject.Find("Arrow7").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow7").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow7").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow7").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow7").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow7").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow7").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}
	/// <summary>
	/// Arrow8 is the second marker of the third sponge round. Nothing here moves it again, so it
	/// stays where that round left it.
	/// </summary>
	public void downArrow8(float pX, float pY)
	{
		GameObject.Find ("Arrow8").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow8"));	
		if (GameObject.Find("Arrow8").GetComponent<DownArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow8").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find("Arrow8").GetComponent<LeftArrowEffect>() != null) 
		{
			Destroy (GameObject.Find("Arrow8").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow8").transform.localPosition = new Vector2 (pX, pY);
		GameObject.Find ("Arrow8").AddComponent<DownArrowEffect>();
		GameObject.Find ("Arrow8").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);	
	}


}
