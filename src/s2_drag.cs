/*
 * Lets the player drag a sprite with the mouse and reacts according to the object's tag or name.
 * On press it raises the sorting order and plays a sound, and for waste or tools it moves the
 * Arrow2 hint. During the drag the sprite follows the cursor while fixed drop zones are checked.
 * On release it snaps back to the position and sorting order that Start recorded. A tool dropped
 * in its zone, or the shower once the dirt has faded, removes this component and its collider and
 * passes control to s2_swimpool. The three events let other code hook each phase after the
 * built-in handling.
 */
using UnityEngine;

/// <summary>
/// Unity's mouse callbacks need a collider. The drop handlers destroy this BoxCollider so that the
/// object stops receiving clicks.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class s2_drag : MonoBehaviour
{
	
	//Screen to world space
	private Vector3 screenPoint;
	/// <summary>
	/// The world-space gap between the object and the cursor at press time. It is added back during
	/// the drag so the object keeps its grab point instead of jumping its centre to the cursor.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// World position recorded in Start. OnMouseUp writes it back, so any drag that does not end in
	/// a drop zone returns the object here.
	/// </summary>
	public Vector3 pos;

	/// <summary>
	/// Sorting order recorded in Start and restored on release. Press raises it to 20, and the
	/// shower uses 25 while it is over the pool.
	/// </summary>
	public int sort_ord;
	
	//Main drag
	
	public void downArrow2 (float pX, float pY)
    {
        
		GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			iTween.Stop (GameObject.Find ("Arrow2"));

			if (GameObject.Find ("Arrow2").GetComponent<DownArrowEffect> () != null) {
				Destroy (GameObject.Find ("Arrow2").GetComponent<DownArrowEffect> ());
			}

			if (GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect> () != null) {
				Destroy (GameObject.Find ("Arrow2").GetComponent<LeftArrowEffect> ());
			}

			GameObject.Find ("Arrow2").transform.localPosition = new Vector2 (pX, pY);

			GameObject.Find ("Arrow2").AddComponent<DownArrowEffect> ();

			GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);

    }

	void Start ()
	{

		pos = gameObject.transform.position;
		sort_ord = gameObject.GetComponent<tk2dSprite> ().SortingOrder;

	}

	void OnMouseDown ()
	{

		// Computed before any branch, so every object type keeps its grab point. Example: object
		// at (1,2) and cursor mapping to (1.5,2.5) gives an offset of (-0.5,-0.5).
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		// The checks below are separate ifs, not else-ifs, so an object matching both a tag and a
		// name runs both blocks. Pausing the object's own iTween keeps its idle animation from
		// moving it during the drag, and OnMouseUp resumes it.
		if (gameObject.transform.tag == "waste") {

			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			GameObject.Find ("other_down").GetComponent<AudioSource> ().Play ();

			downArrow2 (0.2f, -1.98f);
		}

		if (gameObject.transform.name == "tool1") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			downArrow2 (-0.87f, -1.99f);

			GameObject.Find ("waste_down").GetComponent<AudioSource> ().Play ();

			// Reparenting cap first matters because islocal is true, which makes (2.31,-4.18) a
			// position relative to s2_swimpool.
			GameObject.Find ("cap").transform.parent = GameObject.Find ("s2_swimpool").transform;

			iTween.MoveTo (GameObject.Find ("cap"), iTween.Hash ("x", 2.31f, "y", -4.18f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
		}

		if (gameObject.transform.name == "sponge1") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			// Order 21 keeps drop drawn above the sponge, which press has just raised to 20.
			GameObject.Find ("drop").GetComponent<tk2dSprite> ().SortingOrder = 21;

			GameObject.Find ("other_down").GetComponent<AudioSource> ().Play ();

			iTween.ScaleTo (GameObject.Find ("sponge1"), iTween.Hash ("x", 1.5f, "y", 1.5f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		}

		if (gameObject.transform.name == "tool2") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			downArrow2 (-0.87f, -1.99f);

			GameObject.Find ("waste_down").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "sponge2") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			GameObject.Find ("other_down").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "tool3") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			downArrow2 (-0.87f, -1.99f);

			GameObject.Find ("waste_down").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.name == "sponge3") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			GameObject.Find ("other_down").GetComponent<AudioSource> ().Play ();
		}

		if (gameObject.transform.tag == "tiles") {
			
			iTween.Pause (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 20;

			GameObject.Find ("waste_down").GetComponent<AudioSource> ().Play ();
		}

		// Raised after this component's own handling; the null check lets the event go
		// unsubscribed.
		if(ActionDownEvent != null)
		{
			ActionDownEvent ();
		}

	}

	void OnMouseDrag ()
	{
		Vector3 screenPosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

		Vector3 newPosition = Camera.main.ScreenToWorldPoint (screenPosition) + offset;

		// Forcing z to 0 keeps the sprite on the 2D plane whatever depth the screen-to-world
		// mapping returned.
		gameObject.transform.position = new Vector3 (newPosition.x, newPosition.y, 0);

		if (gameObject.transform.tag == "waste") {
		}

		// Drop zone: x strictly between -1.45 and -0.38, and y strictly between -2.93 and -2.07.
		// Example: (-1.0,-2.5) passes, while (-1.0,-2.0) fails the last test because -2.0 is not
		// below -2.07. tool2 and tool3 use the same zone but call rotate2 and rotate3.
		if (gameObject.transform.name == "tool1") {

			if (gameObject.transform.position.x > -1.45f) {
					if (gameObject.transform.position.y > -2.93f) {
							if (gameObject.transform.position.x < -0.38f) {
									if (gameObject.transform.position.y < -2.07f) {
										// Destroy takes effect at the end of the frame, so the
										// rest of this method still runs, including
										// ActionMoveEvent. After that no OnMouseUp comes from this
										// component, so the object stays at its snapped spot
										// instead of returning to pos.
										Destroy (gameObject.GetComponent<s2_drag> ());

										Destroy (gameObject.GetComponent<BoxCollider> ());

										Destroy (gameObject.GetComponent<ScaleBtnEffect> ());

										iTween.Stop (gameObject);

										// The int overload of Random.Range excludes its maximum,
										// so this plays one of random1 through random7.
										GameObject.Find ("random" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
				
										GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
				
										iTween.Pause (gameObject);
				
										// Snaps in local space, unlike pos, which is a world
										// position.
										gameObject.transform.localPosition = new Vector2 (-0.11f, -2.01f);

										GameObject.Find ("s2_swimpool").GetComponent<s2_swimpool> ().rotate1 ();
									}
							}
					}
			}

		}

		if (gameObject.transform.name == "sponge1") {
		}

		if (gameObject.transform.name == "tool2") {

			if (gameObject.transform.position.x > -1.45f) {
					if (gameObject.transform.position.y > -2.93f) {
							if (gameObject.transform.position.x < -0.38f) {
									if (gameObject.transform.position.y < -2.07f) {
										Destroy (gameObject.GetComponent<s2_drag> ());
										Destroy (gameObject.GetComponent<BoxCollider> ());
										Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
                    
										iTween.Stop (gameObject);
                    
										GameObject.Find ("random" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
                    
										GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                    
										iTween.Pause (gameObject);
                    
										gameObject.transform.localPosition = new Vector2 (-0.11f, -2.01f);

										GameObject.Find ("s2_swimpool").GetComponent<s2_swimpool> ().rotate2 ();
									}
							}
					}
			}

		}

		if (gameObject.transform.name == "sponge2") {
		}

		if (gameObject.transform.name == "tool3") {

			if (gameObject.transform.position.x > -1.45f) {
					if (gameObject.transform.position.y > -2.93f) {
							if (gameObject.transform.position.x < -0.38f) {
									if (gameObject.transform.position.y < -2.07f) {
										Destroy (gameObject.GetComponent<s2_drag> ());
										Destroy (gameObject.GetComponent<BoxCollider> ());
										Destroy (gameObject.GetComponent<ScaleBtnEffect> ());
                    
										iTween.Stop (gameObject);
                    
										GameObject.Find ("random" + Random.Range (1, 8)).GetComponent<AudioSource> ().Play ();
                    
										GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
                    
										iTween.Pause (gameObject);
                    
										gameObject.transform.localPosition = new Vector2 (-0.11f, -2.01f);

										GameObject.Find ("s2_swimpool").GetComponent<s2_swimpool> ().rotate3 ();
									}
							}
					}
			}

		}

		if (gameObject.transform.name == "sponge3") {
		}

		// Shower zone: x between -2.52 and 4.46, and y between -2.58 and 3.08. Water plays only
		// while the shower is inside it; each outer else stops the water as soon as any bound
		// fails.
		if (gameObject.transform.name == "shower") {

			if (gameObject.transform.position.x > -2.52f) {
					if (gameObject.transform.position.y > -2.58f) {
							if (gameObject.transform.position.x < 4.46f) {
									if (gameObject.transform.position.y < 3.08f) {
										if (!GameObject.Find ("water").GetComponent<ParticleSystem> ().isPlaying) {
												GameObject.Find ("water").GetComponent<ParticleSystem> ().Play ();
										}
                    
										gameObject.GetComponent<tk2dSprite> ().SortingOrder = 25;

										// Only pool_dirt's alpha decides when cleaning ends. Each
										// drag frame inside the zone lowers nine sprites by 0.007.
										// Starting from alpha 1, 142 steps leave about 0.006 and
										// the 143rd drops below 0, so the next frame finishes. The
										// colour is rebuilt as white each time, which replaces any
										// tint on these sprites.
										if (GameObject.Find ("pool_dirt").GetComponent<tk2dSprite> ().color.a > 0) {
												GameObject.Find ("pool_dirt").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("pool_dirt").GetComponent<tk2dSprite> ().color.a - 0.007f);
												GameObject.Find ("dirt1").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("dirt1").GetComponent<tk2dSprite> ().color.a - 0.007f);
												GameObject.Find ("dirt2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("dirt2").GetComponent<tk2dSprite> ().color.a - 0.007f);
                        
												// Covers stain1 through stain6 inclusive; all six
												// must exist or the lookup throws.
												for (int ii =1; ii <=6; ii++) {
														GameObject.Find ("stain" + ii).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, GameObject.Find ("stain" + ii).GetComponent<tk2dSprite> ().color.a - 0.007f);
												}
										} else {
												
												// As with the tools, the component is destroyed at
												// the end of the frame, so release will not send the
												// shower back to pos.
												Destroy (gameObject.GetComponent<s2_drag> ());
												Destroy (gameObject.GetComponent<BoxCollider> ());
												GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
                        
												iTween.Stop (gameObject);

												GameObject.Find ("s2_swimpool").GetComponent<s2_swimpool> ().shower_out ();
										}

									} else {
										if (GameObject.Find ("water").GetComponent<ParticleSystem> ().isPlaying) {
												GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
										}
									}
							} else {
									if (GameObject.Find ("water").GetComponent<ParticleSystem> ().isPlaying) {
											GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
									}
							}
					} else {
							if (GameObject.Find ("water").GetComponent<ParticleSystem> ().isPlaying) {
									GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
							}
					}
			} else {
					if (GameObject.Find ("water").GetComponent<ParticleSystem> ().isPlaying) {
							GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
					}
			}

		}

		if (gameObject.transform.tag == "tiles") {
		}

		if(ActionMoveEvent != null)
		{
			ActionMoveEvent ();
		}

	}

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

	void OnMouseUp ()
	{
		// Sets the cursor visible on every release, whichever object was dragged.
		Cursor.visible = true;

		// Each branch resumes the paused tween, restores the sorting order and returns the object
		// to pos. Waste and tools also hide the Arrow2 hint that press showed.
		if (gameObject.transform.tag == "waste") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;

			GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}

		if (gameObject.transform.name == "tool1") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;

			GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}

		if (gameObject.transform.name == "sponge1") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;

			// Undoes the 1.5 scale-up from press over the same 0.1 seconds.
			iTween.ScaleTo (GameObject.Find ("sponge1"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		}

		if (gameObject.transform.name == "tool2") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;

			GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}

		if (gameObject.transform.name == "sponge2") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;
		}

		if (gameObject.transform.name == "tool3") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;

			GameObject.Find ("Arrow2").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}

		if (gameObject.transform.name == "sponge3") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;
		}

		// OnMouseDown has no shower branch, but the order of 25 set during the drag still needs
		// undoing here.
		if (gameObject.transform.name == "shower") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;
		}

		if (gameObject.transform.tag == "tiles") {
			iTween.Resume (gameObject);

			gameObject.GetComponent<tk2dSprite> ().SortingOrder = sort_ord;

			gameObject.transform.position = pos;
		}

		// Fires only while this component still exists, so a completed drop raises no up event.
		if(ActionUpEvent != null)
		{
			ActionUpEvent ();
		}
	}
	

}
