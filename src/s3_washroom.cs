/*
 * Runs a toilet-cleaning scene as a chain of iTween animations, each of whose "oncomplete" entries
 * names the next private method to run on this GameObject, so each step starts only after the
 * previous tween ends. The chain pauses where a tool gets s3_drag, s3_col or ScaleBtnEffect, and
 * resumes through the public methods (rotate1, sponge1_out, shower_out, tool2_out, sponge2_out,
 * rotate2, sponge3_out, shower_out_again) or through the tap methods once the comode buttons are
 * enabled. The leftArrowN and downArrow helpers move and re-arm hint arrows between steps. Shared
 * progress flags live on GameManager.Instance: Start clears them and some steps set them true.
 * Every object is looked up by name on each call, so renaming a scene object or a method named in
 * an "oncomplete" string breaks the chain at that point.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic;

public class s3_washroom : MonoBehaviour 
{
	/// <summary>
	/// Re-arms the Arrow1 hint. It hides the sprite by setting alpha to 0, stops its tweens, and
	/// removes any DownArrowEffect or LeftArrowEffect already on it. It then moves the arrow to
	/// world point (pX, pY), adds one new LeftArrowEffect and sets alpha back to 1. Because old
	/// effects are removed first, calling this again does not stack effect components.
	/// </summary>
	public void leftArrow1(float pX,float pY)
	{
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow1"));
		if(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
		}
		// Sets the world position here, unlike downArrow, so the coordinates do not depend on the
		// arrow's parent.
		GameObject.Find("Arrow1").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow1").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}

	/// <summary>
	/// Same sequence as leftArrow1, applied to Arrow2. leftArrow3 through leftArrow8 repeat it
	/// unchanged for Arrow3 to Arrow8.
	/// </summary>
	public void leftArrow2(float pX,float pY)
	{
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow2"));
		if(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow2").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow2").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}

	public void leftArrow3(float pX,float pY)
	{
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow3"));
		if(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow3").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow3").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	public void leftArrow4(float pX,float pY)
	{
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow4"));
		if(GameObject.Find("Arrow4").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow4").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow4").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow4").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	public void leftArrow5(float pX,float pY)
	{
		GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow5"));
		if(GameObject.Find("Arrow5").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow5").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow5").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow5").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow5").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow5").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow5").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	public void leftArrow6(float pX,float pY)
	{
		GameObject.Find("Arrow6").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow6"));
		if(GameObject.Find("Arrow6").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow6").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow6").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow6").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow6").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow6").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow6").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	public void leftArrow7(float pX,float pY)
	{
		GameObject.Find("Arrow7").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow7"));
		if(GameObject.Find("Arrow7").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow7").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow7").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow7").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow7").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow7").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow7").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	public void leftArrow8(float pX,float pY)
	{
		GameObject.Find("Arrow8").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow8"));
		if(GameObject.Find("Arrow8").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow8").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow8").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow8").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow8").transform.position =new Vector2(pX,pY);
		GameObject.Find("Arrow8").AddComponent<LeftArrowEffect>();
		GameObject.Find("Arrow8").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	/// <summary>
	/// Same re-arm sequence for Arrow9, but it attaches a DownArrowEffect. It also writes
	/// localPosition, so (pX, pY) are relative to Arrow9's parent rather than world coordinates.
	/// </summary>
	public void downArrow(float pX,float pY)
	{
		GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow9"));
		if(GameObject.Find("Arrow9").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow9").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow9").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("Arrow9").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow9").transform.localPosition =new Vector2(pX,pY);
		GameObject.Find("Arrow9").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	/// <summary>
	/// Applies the arrow re-arm sequence to the "next" button itself. ad_effect calls it with the
	/// same numbers that show_next tweens "next" to.
	/// </summary>
	public void leftArrow(float pX,float pY)
	{
		GameObject.Find("next").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("next"));
		if(GameObject.Find("next").GetComponent<DownArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("next").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("next").GetComponent<LeftArrowEffect>() != null)
		{
			GameObject.Destroy(GameObject.Find("next").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("next").transform.position =new Vector2(pX,pY);
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
		GameObject.Find("next").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
	}
	/// <summary>
	/// Clears every GameManager step flag and disables both comode buttons, so taps do nothing
	/// until btn and flush_btn enable them. It then starts the chain by bouncing tool1 in.
	/// </summary>
	void Start () 
	{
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
		GameManager.Instance.tool2_check = false;
		GameManager.Instance.first_check = false;
		GameManager.Instance.shower1 = false;
		GameManager.Instance.shower2 = false;
		GameManager.Instance.tool3_check1 = false;
		GameManager.Instance.tool3_check2 = false;

		GameObject.Find("comode").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("comode_btn").GetComponent<tk2dButton>().enabled=false;


		// iTween calls the "oncomplete" method by name on the "oncompletetarget" object, so the
		// string must match a method on this class exactly.
		iTween.MoveTo(GameObject.Find("tool1"),iTween.Hash("x",1.81f , "y", -2.19f , "islocal", true , "time", 1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","sponge1_in","oncompletetarget",gameObject));
	}



	void sponge1_in()
	{ 
		iTween.MoveTo(GameObject.Find("sponge1"),iTween.Hash("x", -3.21f, "y", -2.51f , "islocal", true, "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","drag_tool1","oncompletetarget",gameObject));

	}

	/// <summary>
	/// tool1 becomes draggable only after both tool1 and sponge1 have finished moving in.
	/// </summary>
	void drag_tool1()
	{
		GameObject.Find("tool1").AddComponent<s3_drag>();
		GameObject.Find("tool1").AddComponent<ScaleBtnEffect>();
	}

	public void rotate1()
	{
		// Tilts tool1 to 114 degrees on z over 1 s, then drop_down runs.
		iTween.RotateTo(GameObject.Find("tool1"),iTween.Hash("z",114f, "islocal",true , "time", 1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","drop_down","oncompletetarget",gameObject));
	}

	void drop_down()
	{
		// Parenting the drop to sponge1 makes the local (0, 0) target land on the sponge's origin,
		// and afterwards the drop moves with the sponge.
		GameObject.Find("drop").transform.parent = GameObject.Find("sponge1").transform;
		iTween.MoveTo(GameObject.Find("drop"),iTween.Hash("x",0f , "y",0f , "islocal", true , "time", 1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","tool1_out","oncompletetarget",gameObject));
		// Sorting order 12 draws the drop above sprites that have a lower order.
		GameObject.Find("drop").GetComponent<tk2dSprite>().SortingOrder=12;

	}

	void tool1_out()
	{
		// Snaps tool1 back to zero rotation at once, undoing rotate1's tilt, before it slides off
		// to x = 6.
		GameObject.Find("tool1").transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

		iTween.MoveTo(GameObject.Find("tool1"),iTween.Hash("x",6f , "y",-1.88f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack , "oncomplete","drag_sponge1", "oncompletetarget" , gameObject));
	}

	/// <summary>
	/// Arms sponge1 for dragging and collision, then places eight hint arrows at fixed points.
	/// Arrow7 and Arrow8 are positioned only in this step.
	/// </summary>
	void drag_sponge1()
	{
		GameObject.Find("sponge1").AddComponent<s3_drag>();
		GameObject.Find("sponge1").AddComponent<s3_col>();
		GameObject.Find("sponge1").AddComponent<ScaleBtnEffect>();
		leftArrow1(-3.37f,0.87f);
		leftArrow2(-2.9f,-1.39f);
		leftArrow3(-1.18f,-1.11f);
		leftArrow4(1.05f,-1.03f);
		leftArrow5(3.23f,-0.69f);
		leftArrow6(3.37f,1.29f);
		leftArrow7(-2.23f,-2.46f);
		leftArrow8(0.15f,-2.27f);
		
	}

	/// <summary>
	/// Slides sponge1 off to the left, then chains into shower_in.
	/// </summary>
	public void sponge1_out()
	{
		iTween.MoveTo(GameObject.Find("sponge1"),iTween.Hash("x",-6f , "y", -2.55f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack , "oncomplete","shower_in" , "oncompletetarget" , gameObject));
	}



	void shower_in()
	{
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",-3.8f , "y", 0.53f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","drag_shower","oncompletetarget",gameObject));
	}

	void drag_shower()
	{
		GameObject.Find("shower").AddComponent<s3_drag>();
		GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
		// Set only after the shower has reached its spot and become draggable. The second shower
		// pass uses shower2 instead.
		GameManager.Instance.shower1 =true;
	}

	public void shower_out()
	{
		// Moves the shower off screen, and its completion runs btn.
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",-8f , "y", 0.53f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","btn","oncompletetarget",gameObject));
	}

	void btn()
	{
		GameObject.Find("stars2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("stars3").GetComponent<ParticleSystem>().Play();
		// Random.Range with int arguments excludes the upper bound, so (1, 6) picks one of voice1
		// to voice5.
		GameObject.Find("voice" + Random.Range(1,6)).GetComponent<AudioSource>().Play();
		// Enables the comode button and re-shows Arrow4 at the point it used during the sponge
		// step, (1.05, -1.03).
		GameObject.Find("comode").GetComponent<tk2dButton>().enabled=true;
		leftArrow4(1.05f,-1.03f);
	}

	/// <summary>
	/// Disables the button and destroys its BoxCollider first, so a second tap cannot start the
	/// zoom again.
	/// </summary>
	void tap_comode()
	{
		GameObject.Find("comode").GetComponent<tk2dButton>().enabled=false;
		// Only the alpha is cleared; the LeftArrowEffect added by btn stays on Arrow4.
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		Object.Destroy(GameObject.Find("comode").GetComponent<BoxCollider>());
		iTween.MoveTo(GameObject.Find("bg1"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutElastic));
		// Zooms bg1 in: it moves to the local origin over 1 s, scales to 1 over 2 s, and spins to
		// 1080 degrees (three turns) over 2 s. tool2_in is chained to the 2 s scale, so it starts
		// when the longest of the three tweens ends.
		iTween.ScaleTo(GameObject.Find("bg1"),iTween.Hash("x",1f,"y",1f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","tool2_in","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("bg1"),iTween.Hash("z",1080f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeOutBounce));

	}

	void tool2_in()
	{
		iTween.MoveTo(GameObject.Find("tool2"),iTween.Hash("x",2.98f , "y", -1.9f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","drag_tool2","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Arms tool2, points Arrow1 and Arrow2 at its two targets, and raises tool2_check1.
	/// </summary>
	void drag_tool2()
	{
		GameObject.Find("tool2").AddComponent<s3_drag>();
		GameObject.Find("tool2").AddComponent<s3_col>();
		GameObject.Find("tool2").AddComponent<ScaleBtnEffect>();
		leftArrow1(2.46f,1.07f);
		leftArrow2(2.4f,-0.59f);
		GameManager.Instance.tool2_check1=true;
	}

	public void tool2_out()
	{
		// Moves tool2 off to the right, then chains into sponge2_in.
		iTween.MoveTo(GameObject.Find("tool2"),iTween.Hash("x",6.15f , "y", -2.19f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","sponge2_in","oncompletetarget",gameObject));
	}

	void sponge2_in()
	{
		iTween.MoveTo(GameObject.Find("sponge2"),iTween.Hash("x",-3.96f , "y", -2.55f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","drag_sponge2","oncompletetarget",gameObject));
	}

	void drag_sponge2()
	{
		GameObject.Find("sponge2").AddComponent<s3_drag>();
		GameObject.Find("sponge2").AddComponent<s3_col>();
		GameObject.Find("sponge2").AddComponent<ScaleBtnEffect>();
		// The loop runs for a = 9 and 10, enabling the colliders on stain9 and stain10. Each must
		// exist with a BoxCollider, or this throws before the arrows are placed.
		for(int a=9;a<=10;a++)
		{
			GameObject.Find("stain" + a).GetComponent<BoxCollider>().enabled=true;
		}
		// Reuses the two arrow positions from the tool2 step.
		leftArrow1(2.46f,1.07f);
		leftArrow2(2.4f,-0.59f);
	}

	public void sponge2_out()
	{
		// Moves sponge2 off to the left, then chains into tool3_in.
		iTween.MoveTo(GameObject.Find("sponge2"),iTween.Hash("x",-6.21f , "y", -2.55f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","tool3_in","oncompletetarget",gameObject));
	}

	void tool3_in()
	{
		iTween.MoveTo(GameObject.Find("tool3"),iTween.Hash("x",-3.62f , "y", -2.19f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","drag_tool3","oncompletetarget",gameObject));
	}

	/// <summary>
	/// tool3 gets s3_drag and ScaleBtnEffect but no s3_col. The chain continues when rotate2 is
	/// called.
	/// </summary>
	void drag_tool3()
	{
		GameObject.Find("tool3").AddComponent<s3_drag>();
		GameObject.Find("tool3").AddComponent<ScaleBtnEffect>();
	}

	public void rotate2()
	{
		// Starts the spray particles first. The tool3 exit has a 1.8 s delay, so the spray plays
		// before tool3 leaves and spone3_in runs.
		GameObject.Find("spray2").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("tool3"),iTween.Hash("x",-6.12 , "y", -2.19f , "islocal", true , "time", 0.8f,"delay",1.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","spone3_in","oncompletetarget",gameObject));
	}

	void spone3_in()
	{
		// The method name "spone3_in" appears both as the declaration and as the earlier
		// oncomplete string, so renaming it needs both changed.
		iTween.MoveTo(GameObject.Find("sponge3"),iTween.Hash("x",3.17f , "y", -1.13f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","drag_sponge3","oncompletetarget",gameObject));
	}

	void drag_sponge3()
	{
		GameObject.Find("sponge3").AddComponent<s3_drag>();
		GameObject.Find("sponge3").AddComponent<s3_col>();
		GameObject.Find("sponge3").AddComponent<ScaleBtnEffect>();
	}

	public void sponge3_out()
	{
		// Moves sponge3 off to the right, then chains into flush_btn.
		iTween.MoveTo(GameObject.Find("sponge3"),iTween.Hash("x",7f , "y", -1.13f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeOutBack,"oncomplete","flush_btn","oncompletetarget",gameObject));
	}

	void flush_btn()
	{
		// Points the down arrow at local (4.2, 0.99) on Arrow9's parent and enables the flush
		// button.
		downArrow(4.2f,0.99f);
		GameObject.Find("comode_btn").GetComponent<tk2dButton>().enabled = true;
	}

	/// <summary>
	/// Disables the flush button and hides Arrow9. It then fills comode_water by scaling it to 1
	/// over 1 s, after which flushing runs.
	/// </summary>
	void tap_flush()
	{
		GameObject.Find("comode_btn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
	iTween.ScaleTo(GameObject.Find("comode_water"),iTween.Hash("x",1f,"y",1f,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","flushing","oncompletetarget",gameObject));
	}

	/// <summary>
	/// The fade in clean needs yields between frames, so it runs as a coroutine rather than inside
	/// this tween callback.
	/// </summary>
	void flushing()
	{
		StartCoroutine(clean());
	}

	/// <summary>
	/// Shows waste_water at full alpha, then spins it to -1440 degrees (four turns) while shrinking
	/// it to 0 over 3 s. stop_it runs when the shrink ends.
	/// </summary>
	void show_it()
	{
		GameObject.Find("waste_water").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		iTween.RotateTo(GameObject.Find("waste_water"),iTween.Hash("z",-1440f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("waste_water"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","stop_it","oncompletetarget",gameObject));
	}

	void stop_it()
	{
		// Stops any tweens still on waste_water once the 3 s shrink has completed.
		iTween.Stop(GameObject.Find("waste_water"));
	}

	/// <summary>
	/// Waits 0.5 s, then lowers the alpha of shamp1 and dots by 0.008 on each pass, yielding 0.01 s
	/// between passes. Starting from alpha 1, that takes about 125 passes, at least 1.25 s, and
	/// longer at low frame rates. Only shamp1's alpha ends the loop.
	/// </summary>
	IEnumerator clean () {
		yield return new WaitForSeconds(0.5f);
			while(GameObject.Find("shamp1").GetComponent<tk2dSprite>().color.a > 0f)
			{
				GameObject.Find("shamp1").GetComponent <tk2dSprite>().color = new Color(1f, 1f,  1f,GameObject.Find("shamp1").GetComponent <tk2dSprite>().color.a - 0.008f);
				GameObject.Find("dots").GetComponent <tk2dSprite>().color = new Color(1f, 1f,  1f, GameObject.Find("dots").GetComponent <tk2dSprite>().color.a - 0.008f);
				yield return new WaitForSeconds(0.01f);
				// On each pass this also starts the comode_water shrink, tweens germs1 to germs5
				// toward local (-0.37, -0.08) while spinning and fading them at the same 0.008
				// step, and schedules show_it one second later.
				iTween.ScaleTo(GameObject.Find("comode_water"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","waste_water","oncompletetarget",gameObject));
				for(int a=1;a<=5;a++)
				{
					iTween.RotateTo(GameObject.Find("germs" + a),iTween.Hash("z",1440f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(GameObject.Find("germs" + a),iTween.Hash("x",-0.37f,"y",-0.08f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear));
					GameObject.Find("germs" + a).GetComponent <tk2dSprite>().color = new Color(1f, 1f, 1f, GameObject.Find("germs" + a).GetComponent <tk2dSprite>().color.a-0.008f);
				}
				Invoke("show_it", 1);
			}
		Debug.Log ("A");
		// After the fade, stops the germ tweens where they are and brings the shower back in for a
		// second pass, which ends in drag_shower_again.
		for (int a = 1; a <= 5; a++)
		{
			iTween.Stop(GameObject.Find ("germs" + a));
		}
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",-3.8f , "y", 0.53f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","drag_shower_again","oncompletetarget",gameObject));
	}

	void drag_shower_again()
	{
		GameObject.Find("shower").AddComponent<s3_drag>();
		GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
		// Marks the second shower pass as available, separately from shower1.
		GameManager.Instance.shower2 =true;
	}

	/// <summary>
	/// Plays stars3 and a random voice1 to voice5, moves the shower off, then chains into bg1_out.
	/// </summary>
	public void shower_out_again()
	{

		GameObject.Find("stars3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("voice" + Random.Range(1,6)).GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",-8f , "y", 0.53f , "islocal", true , "time", 0.8f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","bg1_out","oncompletetarget",gameObject));
	}

	void bg1_out()
	{
		// Reverses the zoom from tap_comode: bg1 moves to (1.82, -0.69), shrinks to 0 and spins to
		// -1080 degrees, all over 2 s. show_next hangs off the scale tween.
		iTween.MoveTo(GameObject.Find("bg1"),iTween.Hash("x",1.82f,"y",-0.69f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.ScaleTo(GameObject.Find("bg1"),iTween.Hash("x",0f,"y",0f,"islocal",true,"time",2f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","show_next","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("bg1"),iTween.Hash("z",-1080f,"islocal",true,"time",2f,"easetype",iTween.EaseType.linear));
		
	}

	void show_next()
	{
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",3.08f , "y", -2.43f , "islocal", true , "time", 1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","ad_effect","oncompletetarget",gameObject));
		// The ad call runs alongside the "next" move-in tween; ad_effect follows the tween, not
		// the ad.
		TsAdsManager.ShowUnityAd();
	}

	void ad_effect()
	{
		// Drops the "end" object in, plays the end particles and sound, re-arms "next" as a
		// left-pointing hint, and starts the repeating spin.
		iTween.MoveTo(GameObject.Find("end"),iTween.Hash("x",-0.23f , "y", 2.18f , "islocal", true , "time", 1f,"easetype",iTween.EaseType.easeInOutBounce,"oncomplete","new_part","oncompletetarget",gameObject));
		GameObject.Find("end_scene").GetComponent<ParticleSystem>().Play();
		GameObject.Find("end_sound").GetComponent<AudioSource>().Play();
		leftArrow(3.08f,-2.43f);
		StartCoroutine(nxt_btn());
		
	}
	
	void new_part()
	{
		GameObject.Find("end_stars").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// One round waits 2 s, then asks for a 0.8 s spin of "next" to 1080 degrees after a 1 s delay.
	/// It waits another 2 s and starts a fresh copy of itself. Coroutines stop when this component
	/// is destroyed, which happens when the level changes.
	/// </summary>
	IEnumerator nxt_btn()
	{
		yield return new WaitForSeconds(2f);
		iTween.RotateTo(GameObject.Find("next"),iTween.Hash("z",1080f,"delay",1f,"time",0.8f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		StartCoroutine(nxt_btn());
	}



	void next()
	{
		// Loads build index 1. Application.LoadLevel finishes at the end of the frame, so the
		// counter increment and log below still run on this object.
		Application.LoadLevel(1);
		GameManager.Instance.scene_count ++;
		Debug.Log (GameManager.Instance.scene_count);
	}




	// Update is called once per frame
	void Update () 
	{
	
	}
}
