/*
 * Runs the touch-based cleaning steps: a dustbin swallows waste items, and two sponges build up
 * lather sprites while they rest on tagged spots. When both spots of a sponge are done, the sponge
 * is retired. Progress is shared through GameManager flags check1 to check4. The trigger handlers
 * set them and Update polls them; check1 and check2 belong to sponge1, check3 and check4 to
 * sponge2. The host object's name picks which branch runs, and waste and sponge objects lose this
 * component once they finish.
 */
using UnityEngine;

public class s1_col : MonoBehaviour {
	/// <summary>
	/// Per-instance latch so the sponge1 teardown in Update fires only once; sec_check does the
	/// same for sponge2.
	/// </summary>
	bool first_check;
	bool sec_check;
	// Use this for initialization
	void Start () {
		// Each instance also clears the shared GameManager flags, so progress restarts whenever
		// one of these components starts.
		first_check=false;
		sec_check=false;
		GameManager.Instance.check1=false;
		GameManager.Instance.check2=false;
		GameManager.Instance.check3=false;
		GameManager.Instance.check4=false;
		
	}
	private void OnTriggerEnter(Collider other)
	{
	        
		// Waste loses its drag, contact and collider components so it can't be picked up or
		// trigger again, then is parented under the dustbin at sorting order 8.
		if(this.gameObject.transform.name=="dustbin" && other.tag=="waste"){
			Destroy(other.GetComponent<s1_drag>());
			Destroy(other.GetComponent<s1_col>());
			Destroy(other.GetComponent<BoxCollider>());
			other.transform.parent=GameObject.Find("dustbin").transform;
			other.transform.localPosition=new Vector3(0,1.09f);
			other.GetComponent<tk2dSprite>().SortingOrder=8;
			// Integer Random.Range excludes the upper bound, so one of random1 to random7 plays.
			GameObject.Find("random"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
			GameObject.Find("stars1").GetComponent<ParticleSystem>().Play();
			// Bounces the item to local (0, -0.03) over one second, then iTween sends childs to
			// this dustbin object; the rotation below spins it to z 1080 in 0.8 seconds.
			iTween.MoveTo(other.gameObject,iTween.Hash("x",0f,"y",-0.03f,"islocal",true,"time",1f,"easeType",iTween.EaseType.easeOutBounce,"oncomplete","childs","oncompletetarget",this.gameObject));
			iTween.RotateTo(other.gameObject,iTween.Hash("z",1080f,"islocal",true,"time",0.8f,"easeType",iTween.EaseType.linear));
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);


		}
		
		
	}
	
	private void OnTriggerStay(Collider other)
	{
	
		
		// Runs every physics step the sponge stays on a spot: lather alpha rises 0.007 per step,
		// so from 0 it needs 143 steps to pass 1 (142 give 0.994); sponge1 also fades drop by
		// 0.004 per step.
		if(this.gameObject.transform.name=="sponge1"){
			if(other.tag=="try2"){
				if(GameObject.Find("shamp2").GetComponent<tk2dSprite>().color.a<1){
					GameObject.Find("shamp2").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp2").GetComponent<tk2dSprite>().color.a + 0.007f);
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a - 0.004f);
				}
				else{
					// Once the lather is opaque, the spot is marked done, its arrow hidden, its
					// collider and rigidbody removed, and voice4 or voice5 plays.
					GameManager.Instance.check1=true;
						GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
					Destroy(GameObject.Find("shamp2").GetComponent<BoxCollider>());
					Destroy(GameObject.Find("shamp2").GetComponent<Rigidbody>());
					GameObject.Find("voice"+Random.Range(4,6)).GetComponent<AudioSource>().Play();
				}
			}
			else if(other.tag=="try4"){
				if(GameObject.Find("shamp4").GetComponent<tk2dSprite>().color.a<1){
					GameObject.Find("shamp4").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp4").GetComponent<tk2dSprite>().color.a + 0.007f);
					GameObject.Find("drop").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("drop").GetComponent<tk2dSprite>().color.a - 0.004f);
				}
				else{
					GameManager.Instance.check2=true;
						GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
					Destroy(GameObject.Find("shamp4").GetComponent<BoxCollider>());
					Destroy(GameObject.Find("shamp4").GetComponent<Rigidbody>());
					GameObject.Find("voice"+Random.Range(4,6)).GetComponent<AudioSource>().Play();
				}
			}
		}
		if(this.gameObject.transform.name=="sponge2"){
			// sponge2 mirrors sponge1 on try1 and try3 but fades no drop sprite.
			if(other.tag=="try1"){
				if(GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a<1){
					GameObject.Find("shamp1").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a + 0.007f);
				       
					
					}
				else{
					GameManager.Instance.check3=true;
						GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
					Destroy(GameObject.Find("shamp1").GetComponent<BoxCollider>());
					Destroy(GameObject.Find("shamp1").GetComponent<Rigidbody>());
					GameObject.Find("voice"+Random.Range(4,6)).GetComponent<AudioSource>().Play();
				}
			}
			else if(other.tag=="try3"){
				if(GameObject.Find("shamp3").GetComponent<tk2dSprite>().color.a<1){
					GameObject.Find("shamp3").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, GameObject.Find("shamp3").GetComponent<tk2dSprite>().color.a + 0.007f);
					
					}
				else{
					GameManager.Instance.check4=true;
						GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color =new Color(1,1,1,0);
					Destroy(GameObject.Find("shamp3").GetComponent<BoxCollider>());
					Destroy(GameObject.Find("shamp3").GetComponent<Rigidbody>());
					GameObject.Find("voice"+Random.Range(4,6)).GetComponent<AudioSource>().Play();
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	// When both sponge1 spots are done, the sponge is stripped of dragging, contact and physics
	// and s1_recep.spong1_out is called.
	if(GameManager.Instance.check1==true && GameManager.Instance.check2==true && first_check==false){
			Destroy(GameObject.Find("sponge1").GetComponent<s1_drag>());
			Destroy(GameObject.Find("sponge1").GetComponent<s1_col>());
			Destroy(GameObject.Find("sponge1").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("sponge1").GetComponent<Rigidbody>());
			GameObject.Find("s1_recep").GetComponent<s1_recep>().spong1_out();
			first_check=true;
			
		}
	if(GameManager.Instance.check3==true && GameManager.Instance.check4==true && sec_check==false){
			Destroy(GameObject.Find("sponge2").GetComponent<s1_drag>());
			Destroy(GameObject.Find("sponge2").GetComponent<s1_col>());
			Destroy(GameObject.Find("sponge2").GetComponent<BoxCollider>());
			Destroy(GameObject.Find("sponge2").GetComponent<Rigidbody>());
			GameObject.Find("s1_recep").GetComponent<s1_recep>().spong2_out();
			sec_check=true;
			
		}
	}
}
