/*
 * Makes a sprite draggable with the mouse and checks, while it moves, whether it has reached its
 * goal. Tag or name picks the behaviour. Waste and tools show a target arrow, and others items
 * snap into a copy whose name has an a appended. Tools drop into a box at the lower left, and the
 * shower washes lather away while GameManager.shower_check1 or shower_check2 is set. Start records
 * home position and sorting order. OnMouseDown lifts the sprite, OnMouseDrag moves and tests it,
 * and OnMouseUp returns it unless it was consumed during the drag. Each handler ends by raising
 * its matching event.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class s1_drag : MonoBehaviour {
	
	/// <summary>
	/// Only its z is read, as the depth handed to ScreenToWorldPoint with the mouse position.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between sprite and mouse at press time, so the sprite keeps its grip point
	/// instead of jumping under the cursor.
	/// </summary>
	private Vector3 offset;
	
	/// <summary>
	/// Home position and sorting order recorded in Start and restored by OnMouseUp after a drag
	/// that reaches no goal.
	/// </summary>
	public Vector3 pos;
	public int sort_ord;
	/// <summary>
	/// Raised after this class's own handling in OnMouseDown, OnMouseMove and OnMouseUp
	/// respectively, null-checked because there may be no subscriber.
	/// </summary>
	public event System.Action ActionDownEvent;
	
	public event System.Action ActionMoveEvent;
	
	public event System.Action ActionUpEvent;
	
	
	
	/// <summary>
	/// Moves the shared Arrow hint to local (pX, pY) and restarts it as a down effect. Its tweens
	/// stop and any DownArrowEffect or LeftArrowEffect is removed before a fresh DownArrowEffect is
	/// added, so only one animation drives it. It stays hidden during the swap and is shown at full
	/// alpha at the end.
	/// </summary>
	public void downArrow(float pX,float pY){
			
			    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
			    iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null){
		Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());	
		}
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null){
		Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		    GameObject.Find("Arrow").transform.localPosition = new Vector2(pX, pY);
		    GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
	}
	
	void Start()
	{
		pos=gameObject.transform.position;
       sort_ord=gameObject.GetComponent<tk2dSprite>().SortingOrder;
	   
	}
	
	/// <summary>
	/// Snaps first_object into second_object when their positions differ by strictly less than 0.4
	/// on both x and y: first at (1.0, 2.0) and second at (1.3, 1.8) differ by 0.3 and 0.2 and
	/// snap, while a first x of 1.5 gives 0.5 and fails.
	/// </summary>
	void place_sprites(string first_object,string second_object){
		
			if(GameObject.Find(first_object).transform.position.x>GameObject.Find(second_object).transform.position.x-0.4f){
						if(GameObject.Find(first_object).transform.position.y>GameObject.Find(second_object).transform.position.y-0.4f){
							if(GameObject.Find(first_object).transform.position.x<GameObject.Find(second_object).transform.position.x+0.4f){
								if(GameObject.Find(first_object).transform.position.y<GameObject.Find(second_object).transform.position.y+0.4f){
							
						
						// The dragged sprite loses dragging and collider and is hidden, so
						// OnMouseUp never returns it to pos; the target copy turns opaque and
						// moves under the dustbin.
						Destroy(GameObject.Find(first_object).GetComponent<s1_drag>());
						Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
						GameObject.Find(first_object).GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
						GameObject.Find(second_object).GetComponent<tk2dSprite>().color =new Color(1,1,1,1);
						GameObject.Find(second_object).transform.parent=GameObject.Find("dustbin").transform;
						// Each known target gets a bouncing spin, to z 1080 or to 283 for item6a
						// and item7a, plus one of random2 to random7; item8a also moves to local
						// (1.4, 1.85).
						if(second_object=="item5a"){
							iTween.RotateTo(GameObject.Find("item5a"),iTween.Hash("z",1080f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item6a"){
							iTween.RotateTo(GameObject.Find("item6a"),iTween.Hash("z",283f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item7a"){
							iTween.RotateTo(GameObject.Find("item7a"),iTween.Hash("z",283f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item8a"){
							iTween.RotateTo(GameObject.Find("item8a"),iTween.Hash("z",1080f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							iTween.MoveTo(GameObject.Find("item8a"),iTween.Hash("x",1.4f,"y",1.85f,"islocal",true,"time",0.8f,"easetype",iTween.EaseType.easeInOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item9a"){
							iTween.RotateTo(GameObject.Find("item9a"),iTween.Hash("z",1080f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item10a"){
							iTween.RotateTo(GameObject.Find("item10a"),iTween.Hash("z",1080f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
						if(second_object=="item11a"){
							iTween.RotateTo(GameObject.Find("item11a"),iTween.Hash("z",1080f,"time",0.8f,"easeType",iTween.EaseType.easeOutBounce));
							GameObject.Find("random"+Random.Range(2,8)).GetComponent<AudioSource>().Play();
						}
							}
						}
					}
				}
			}
	
	void OnMouseDown()
	{
		// Taken at press time so OnMouseDrag can add it back every frame.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Each branch pauses the sprite's iTween animation, lifts it to sorting order 20 (25 for
		// the shower) so it draws over the scene, and plays a pickup sound.
		if(gameObject.transform.tag=="waste"){	
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
		GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
		downArrow(-3.01f,-1.88f);
		}
		if(gameObject.transform.tag=="others"){
			// An others item reveals its target copy at half alpha as a placement guide; OnMouseUp
			// hides it again.
			string obj=gameObject.transform.name+"a";
			iTween.Pause(gameObject);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
			GameObject.Find(obj).GetComponent<tk2dSprite>().color =new Color(1,1,1,0.5f);
			GameObject.Find("other_down").GetComponent<AudioSource>().Play();
			
		}
		if(gameObject.transform.name=="tool1"){
			iTween.Pause(gameObject);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
			downArrow(-3.73f,-1.78f);
			GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
		}
		if(gameObject.transform.name=="sponge1"){
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
		// drop goes to 21, one above the lifted sponge, so it stays on top; the sponge grows to
		// 1.5 times in 0.1 seconds.
		GameObject.Find("drop").GetComponent<tk2dSprite>().SortingOrder=21;	
		
		iTween.ScaleTo(GameObject.Find("sponge1"),iTween.Hash("x",1.5f,"y",1.5f,"time",0.1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
		}
		// The shower can be lifted only while one of its two stages is active.
		if(gameObject.transform.name=="shower" && GameManager.Instance.shower_check1==true){
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=25;
		}
		if(gameObject.transform.name=="tool2"){
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
		downArrow(-3.73f,-1.78f);
		GameObject.Find("other_down").GetComponent<AudioSource>().Play();
		}
		if(gameObject.transform.name=="sponge2"){
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=20;
		GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
		}
		if(gameObject.transform.name=="shower" && GameManager.Instance.shower_check2==true){
		iTween.Pause(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=25;
		}
		
		if (this.ActionDownEvent != null)
		    {
		        ActionDownEvent();
		    }	
	}
		
	void OnMouseDrag()
	{	
		// Follows the mouse plus offset, with z forced to 0 to stay in the sprite plane.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0);

		if(gameObject.transform.tag=="others"){
			
			// Tested every drag frame, so the item snaps as soon as it enters range, before
			// release.
			place_sprites(gameObject.transform.name,gameObject.transform.name+"a");

		
		}
		if(gameObject.transform.name=="tool1"){
			
			// Tool drop box: x strictly between -4.43 and -2.85, y between -3.17 and -1.78. Inside
			// it the tool loses dragging and physics, snaps to local (-2.97, -1.88) and calls
			// s1_recep.rotate1, or rotate2 for tool2.
			if(gameObject.transform.position.x>(-4.43f)){
				if(gameObject.transform.position.y>(-3.17f)){
					if(gameObject.transform.position.x<(-2.85f)){
						if(gameObject.transform.position.y<(-1.78f)){
						Destroy(gameObject.GetComponent<s1_drag>());
						Destroy(gameObject.GetComponent<BoxCollider>());
						Destroy(gameObject.GetComponent<Rigidbody>());
						GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
						iTween.Pause(gameObject);
						gameObject.transform.localPosition=new Vector3(-2.97f,-1.88f);
						GameObject.Find("random"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
						GameObject.Find("s1_recep").GetComponent<s1_recep>().rotate1();
						}
					}
				}
			}
		}
		if(gameObject.transform.name=="shower"){
			
			// Stage one: inside x -3.64 to 3.14 and y -2.44 to 2.46, water1 plays and shamp2,
			// shamp4 and stain1 fade 0.007 per drag frame. Only shamp2's alpha decides completion,
			// so from 1 it takes 143 frames.
			if(gameObject.transform.position.x>(-3.64f) && gameObject.transform.position.y>(-2.44f) && gameObject.transform.position.x<(3.14f) && gameObject.transform.position.y<(2.46f) && GameManager.Instance.shower_check1==true){
						gameObject.GetComponent<tk2dSprite>().SortingOrder=25;
						if(GameObject.Find("water1").GetComponent<ParticleSystem>().isPlaying==false){
							GameObject.Find("water1").GetComponent<ParticleSystem>().Play();}
							if(GameObject.Find("shamp2").GetComponent<tk2dSprite>().color.a>0){
								GameObject.Find("shamp2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp2").GetComponent<tk2dSprite>().color.a - 0.007f);
								GameObject.Find("shamp4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp4").GetComponent<tk2dSprite>().color.a- 0.007f);
								GameObject.Find("stain1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain1").GetComponent<tk2dSprite>().color.a - 0.007f);
							}
							else{
							// Finishing stops the water, calls shower_out and clears
							// shower_check1, so later presses and releases no longer treat the
							// shower as in stage one.
							Destroy(gameObject.GetComponent<s1_drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());
							GameObject.Find("water1").GetComponent<ParticleSystem>().Stop();
							GameObject.Find("s1_recep").GetComponent<s1_recep>().shower_out();
							GameManager.Instance.shower_check1=false;
							}
			}
			else{
				// Leaving the area stops the spray; this branch also runs whenever shower_check1
				// is false, keeping water1 off.
				if(GameObject.Find("water1").GetComponent<ParticleSystem>().isPlaying==true){
					GameObject.Find("water1").GetComponent<ParticleSystem>().Stop();
				}
			}
		}
		if(gameObject.transform.name=="shower"){
			
			// Stage two mirrors stage one with water2, shamp1, shamp3 and stain2, and ends with
			// shower_out2 and shower_check2 cleared.
			if(gameObject.transform.position.x>(-3.64f) && gameObject.transform.position.y>(-2.44f) && gameObject.transform.position.x<(3.14f) && gameObject.transform.position.y<(2.46f) && GameManager.Instance.shower_check2==true){
							if(GameObject.Find("water2").GetComponent<ParticleSystem>().isPlaying==false){
							GameObject.Find("water2").GetComponent<ParticleSystem>().Play();}
						gameObject.GetComponent<tk2dSprite>().SortingOrder=25;
							if(GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a>0){
								GameObject.Find("shamp1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a - 0.007f);
								GameObject.Find("shamp3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp3").GetComponent<tk2dSprite>().color.a- 0.007f);
								GameObject.Find("stain2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("stain2").GetComponent<tk2dSprite>().color.a - 0.007f);
							}
							else{
							Destroy(gameObject.GetComponent<s1_drag>());
							Destroy(gameObject.GetComponent<BoxCollider>());
								GameObject.Find("water2").GetComponent<ParticleSystem>().Stop();
							GameObject.Find("s1_recep").GetComponent<s1_recep>().shower_out2();
							GameManager.Instance.shower_check2=false;
							}
			}
			else{
				if(GameObject.Find("water2").GetComponent<ParticleSystem>().isPlaying==true){
					GameObject.Find("water2").GetComponent<ParticleSystem>().Stop();
				}
			}
		}
		
		if(gameObject.transform.name=="tool2"){
			
			if(gameObject.transform.position.x>(-4.43f)){
				if(gameObject.transform.position.y>(-3.17f)){
					if(gameObject.transform.position.x<(-2.85f)){
						if(gameObject.transform.position.y<(-1.78f)){
						Destroy(gameObject.GetComponent<s1_drag>());
						Destroy(gameObject.GetComponent<BoxCollider>());
						Destroy(gameObject.GetComponent<Rigidbody>());
						GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
						iTween.Pause(gameObject);
						gameObject.transform.localPosition=new Vector3(-2.97f,-1.88f);
						GameObject.Find("random"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
						GameObject.Find("s1_recep").GetComponent<s1_recep>().rotate2();
						}
					}
				}
			}
		}
		if (this.ActionMoveEvent != null)
		    {
		        ActionMoveEvent();
		    }
	
	}
	
	void OnMouseUp()
	{
	// The cursor is made visible on every release.
	Cursor.visible=true;
	
	
	// Each branch undoes the lift from OnMouseDown: resumes the tween, restores sort_ord and
	// returns the sprite to pos.
	if(gameObject.transform.tag=="waste"){
		 
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
	GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
	}
	if(gameObject.transform.tag=="others"){
		string obj=gameObject.transform.name+"a";
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
		GameObject.Find(obj).GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
	}
	if(gameObject.transform.name=="tool1"){
		    
			iTween.Resume(gameObject);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
			gameObject.transform.position=pos;
		    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
	}
	if(gameObject.transform.name=="sponge1"){
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
		
		// Shrinks sponge1 back from 1.5 to normal scale.
		iTween.ScaleTo(GameObject.Find("sponge1"),iTween.Hash("x",1f,"y",1f,"time",0.1f,"easetype",iTween.EaseType.linear));
	}
	// Gated on the same flag as the press, so the shower returns home only while its stage is
	// still active.
	if(gameObject.transform.name=="shower" && GameManager.Instance.shower_check1==true){
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
		
	}
	if(gameObject.transform.name=="tool2"){
		    
			iTween.Resume(gameObject);
			gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
			gameObject.transform.position=pos;
		    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
	}
	if(gameObject.transform.name=="sponge2"){
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
	}
	if(gameObject.transform.name=="shower" && GameManager.Instance.shower_check2==true){
		iTween.Resume(gameObject);
		gameObject.GetComponent<tk2dSprite>().SortingOrder=sort_ord;
		gameObject.transform.position=pos;
		}
		
		if (this.ActionUpEvent != null)
		{
		    ActionUpEvent();
		}
	}
}
