/*
 * Runs a cleaning scene as a chain of iTween animations whose oncomplete callbacks name the next
 * method on this GameObject, so control passes by message rather than by direct calls. Start
 * brings in the dustbin, then items() makes eleven items pulse and draggable. Update waits for the
 * dustbin to hold 12 children and opens three tap buttons; once Tap and stop have spun all three,
 * it enables the frame. Tap handlers and public methods such as rotate1, spong1_out and shower_out
 * each start one stretch of the chain, ending in show_origin, the next button and the btn loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Progress is kept in private flags plus GameManager's shared fields. Each later stage is entered
/// only after the earlier one has enabled its button or added its drag component.
/// </summary>
public class s1_recep : MonoBehaviour {

    //총 오브젝트 갯수 체크용
    private bool all;
    //클릭시 누른 오브젝트 표시
    public static int count;
    //누른 오브젝트의 흔들림 멈추는 용도
    private bool check;
    //먼지제거할 오브젝트 체크용!
    private bool tap1, tap2, tap3;

    //실패정답 화살표
    private bool count_check;

    /// <summary>
    /// Every flag is reset here, including the static count, because a static field keeps its value
    /// across scene loads and would otherwise carry over from an earlier run.
    /// </summary>
    void Start() {
        all = true;
        check = false;
        tap1 = false;
        tap2 = false;
        tap3 = false;
        count_check = false;
        count = 0;

        // The frame and cap buttons start disabled. Update enables the frame only after all three
        // taps, and enable_btn enables the cap only after tool1 has arrived.
        GameObject.Find("frame").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("cap").GetComponent<tk2dButton>().enabled = false;

        // These shared flags start false. drag_shower and drag_shower2 later set the two shower
        // flags to true.
        GameManager.Instance.check1 = false;
        GameManager.Instance.check2 = false;
        GameManager.Instance.check3 = false;
        GameManager.Instance.check4 = false;
        GameManager.Instance.shower_check1 = false;
        GameManager.Instance.shower_check2 = false;
        
        //3개 터치버튼 비활성화
        for (int i = 1; i <= 3; i++) {
            GameObject.Find("other"+i).GetComponent<tk2dButton>().enabled = false;
        }

        //표시용 먼지통 들어오기
        iTween.MoveTo(GameObject.Find("dustbin"), iTween.Hash("x", -3.02f, "y", -3.02f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "items", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// The dustbin's MoveTo calls this by name when its one-second slide to local (-3.02, -3.02)
    /// ends, so the items start pulsing only once the bin is in place.
    /// </summary>
    void items() {
        for (int i = 1; i <= 11;i++ ) {
            // Each item loops a ping-pong scale to 1.1 by 0.95 over 0.8 s, so it keeps pulsing
            // until its tweens are stopped.
            iTween.ScaleTo(GameObject.Find("item"+i), iTween.Hash("x", 1.1f, "y", 0.95f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.pingPong));
        }

        // The two loops together give items 1 to 11 an s1_drag component each.
        for (int i = 1; i <= 4; i++) {
            GameObject.Find("item"+i).AddComponent<s1_drag>();
        }

        for (int i = 5; i <= 11; i++) {
            GameObject.Find("item"+i).AddComponent<s1_drag>();
        }

    }

    /// <summary>
    /// The arrow is hidden, its tweens are stopped and any old effect component is removed before
    /// it is moved. Without the stop, a running tween could keep pulling it away from the new spot.
    /// It reappears at alpha 1 with a fresh DownArrowEffect.
    /// </summary>
    public void downArrow(float pX, float pY) {
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow"));
        if (GameObject.Find("Arrow").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow").transform.localPosition = new Vector2(pX, pY);
        GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Same steps as downArrow, applied to the object named Arrow2.
    /// </summary>
    public void downArrow2(float pX, float pY) {
        GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow2"));
        if (GameObject.Find("Arrow2").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow2").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow2").transform.localPosition = new Vector2(pX, pY);
        GameObject.Find("Arrow2").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
  
    /// <summary>
    /// Same steps as downArrow, applied to Arrow4.
    /// </summary>
    public void downArrow4(float pX, float pY) {
        GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow4"));
        if (GameObject.Find("Arrow4").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow4").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow4").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow4").transform.localPosition = new Vector2(pX, pY);
        GameObject.Find("Arrow4").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Same steps as downArrow, applied to Arrow1.
    /// </summary>
    public void downArrow1(float pX, float pY) {
        GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow1"));
        if (GameObject.Find("Arrow1").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow1").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow1").transform.localPosition = new Vector2(pX, pY);
        GameObject.Find("Arrow1").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Same steps as downArrow, applied to Arrow3.
    /// </summary>
    public void downArrow3(float pX, float pY) {
        GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow3"));
        if (GameObject.Find("Arrow3").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("Arrow3").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("Arrow3").transform.localPosition = new Vector2(pX, pY);
        GameObject.Find("Arrow3").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Unlike the downArrow methods, this acts on the next button itself. It places the button by
    /// world position rather than local position and attaches LeftArrowEffect.
    /// </summary>
    public void leftArrow(float pX, float pY) {
        GameObject.Find("next").GetComponent<tk2dSprite>().color = new Color(1, 1, 1,0);
        iTween.Stop(GameObject.Find("next"));
        if (GameObject.Find("next").GetComponent<DownArrowEffect>() != null) {
            Destroy(GameObject.Find("next").GetComponent<DownArrowEffect>());
        }
        if (GameObject.Find("next").GetComponent<LeftArrowEffect>() != null) {
            Destroy(GameObject.Find("next").GetComponent<LeftArrowEffect>());
        }
        GameObject.Find("next").transform.position = new Vector2(pX, pY);
        GameObject.Find("next").AddComponent<LeftArrowEffect>();
        GameObject.Find("next").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }
    void Update() {
        // This check runs every frame until the dustbin holds 12 children. Setting all to false
        // afterwards means the buttons are enabled, set pulsing and voiced only once.
        if (GameObject.Find("dustbin").transform.childCount == 12 && all) {
            for (int i = 1; i <= 3; i++) {
                GameObject.Find("other" + i).GetComponent<tk2dButton>().enabled = true;
                iTween.ScaleTo(GameObject.Find("other" + i), iTween.Hash("x", 1.1f, "y", 0.95f, "time", 0.8f, "easetype", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.pingPong));

            }
            // Random.Range with int arguments excludes the upper bound, so one of voice1 to voice5
            // plays.
            GameObject.Find("voice" + Random.Range(1, 6)).GetComponent<AudioSource>().Play();
            all = false;
            Debug.Log(all);
        }
      
            // The code inside this block runs only after stop has set all three tap flags.
            // count_check then keeps it from repeating on later frames.
            if (tap1 && tap2 && tap3 && !count_check) {
                downArrow(3.41f, 1.27f);
                
                GameObject.Find("frame").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("stars2").GetComponent<ParticleSystem>().Play();
                GameObject.Find("voice" + Random.Range(1, 6)).GetComponent<AudioSource>().Play();

                count_check = true;
            }
 
        

    }

    /// <summary>
    /// Tap starts a 0.1 s rotation on the chosen button. Only num values 1, 2 and 3 start a tween,
    /// and stop, which clears check, runs only when that tween completes.
    /// </summary>
    void Tap(int num) {
        //한개의 먼지클릭버튼 멈출때까지 다른 누르지X
        if (!check) {
            check = true;
            // count is set only for a tap that is taken, so stop() finishes the object that spins.
            count = num;
            if (num == 1) {
                GameObject.Find("other1").GetComponent<tk2dButton>().enabled = false;
                // Button 1 turns to -82 degrees while buttons 2 and 3 turn to 0. Each one's button
                // is disabled first, so it cannot be tapped twice.
                iTween.RotateTo(GameObject.Find("other1"), iTween.Hash("z", -82f, "islocal", true, "time", 0.1f, "easeType", iTween.EaseType.notUsed, "oncomplete", "stop", "oncompletetarget", this.gameObject));
            }
            if (num == 2) {
                GameObject.Find("other2").GetComponent<tk2dButton>().enabled = false;
                iTween.RotateTo(GameObject.Find("other2"), iTween.Hash("z", 0f, "islocal", true, "time", 0.1f, "easeType", iTween.EaseType.notUsed, "oncomplete", "stop", "oncompletetarget", this.gameObject));
            }
            if (num == 3) {
                GameObject.Find("other3").GetComponent<tk2dButton>().enabled = false;
                iTween.RotateTo(GameObject.Find("other3"), iTween.Hash("z", 0f, "islocal", true, "time", 0.1f, "easeType", iTween.EaseType.notUsed, "oncomplete", "stop", "oncompletetarget", this.gameObject));
            }
        }
        Debug.Log("counter" + count);
    }

    /// <summary>
    /// stop reopens Tap for the next button. It also halts the pulsing scale that Update started on
    /// the tapped button and records that button's flag for Update's three-way check.
    /// </summary>
    void stop() {
        check = false;
        if (count == 1) {
            iTween.Stop(GameObject.Find("other1"));
            tap1 = true;
        }

        if (count == 2) {
            iTween.Stop(GameObject.Find("other2"));
            tap2 = true;
        }
        if (count == 3) {
            iTween.Stop(GameObject.Find("other3"));
            tap3 = true;
        }
    }

    /// <summary>
    /// The frame is disabled and its arrow hidden, so the tap acts once. frame2 then slides to
    /// local (0, 0) in 1 s while growing to full size over 1.5 s.
    /// </summary>
    void tap_frame() {
        GameObject.Find("frame").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // The oncomplete is on the 1 s move, so tool1 starts entering about half a second before
        // frame2 finishes scaling.
        iTween.MoveTo(GameObject.Find("frame2"), iTween.Hash("x", 0f, "y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "tool1", "oncompletetarget", this.gameObject));
        iTween.ScaleTo(GameObject.Find("frame2"), iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.5f, "easetype", iTween.EaseType.notUsed));
    }

    void tool1() {
        iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x", 3.87f, "y", -2.19f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "enable_btn", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// The cap becomes tappable only after tool1 has reached local (3.87, -2.19), and the arrow is
    /// pointed at it.
    /// </summary>
    void enable_btn() {
        GameObject.Find("cap").GetComponent<tk2dButton>().enabled = true;
        downArrow(3.88f, -0.92f);
    }

    void tap_cap() {
        GameObject.Find("cap").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

        // The cap is reparented to s1_recep before moving because islocal makes (2.31, -4.18) a
        // position in its parent's space.
        GameObject.Find("cap").transform.parent = GameObject.Find("s1_recep").transform;
        iTween.MoveTo(GameObject.Find("cap"), iTween.Hash("x", 2.31f, "y", -4.18f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "sponge1_in", "oncompletetarget", this.gameObject));
    }

    void sponge1_in() {
        iTween.MoveTo(GameObject.Find("sponge1"), iTween.Hash("x", -3.74f, "y", -2.51f, "islocal", true, "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "drag_tool1", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// tool1 becomes draggable only after sponge1 has arrived, so there is something to pour onto.
    /// </summary>
    void drag_tool1() {
        GameObject.Find("tool1").AddComponent<s1_drag>();
        GameObject.Find("tool1").AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// rotate1 tips tool1 to 120 degrees over 1 s, then drop_down runs.
    /// </summary>
    public void rotate1() {
        iTween.RotateTo(GameObject.Find("tool1"), iTween.Hash("z", 120f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "drop_down", "oncompletetarget", this.gameObject));
    }

    void drop_down() {
        // Once parented to sponge1, the drop's local target (0, 0.04) sits just above the sponge's
        // origin and follows the sponge if it is dragged later. Sorting order 12 draws it over
        // lower-ordered sprites.
        GameObject.Find("drop").transform.parent = GameObject.Find("sponge1").transform;
        iTween.MoveTo(GameObject.Find("drop"), iTween.Hash("x", 0f, "y", 0.04f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "tool1_out", "oncompletetarget", this.gameObject));
        GameObject.Find("drop").GetComponent<tk2dSprite>().SortingOrder = 12;
    }

    void tool1_out() {
        // The 120-degree tilt from rotate1 is cleared before tool1 slides out to x 6.
        GameObject.Find("tool1").transform.localRotation = Quaternion.Euler(0, 0, 0);
        iTween.MoveTo(GameObject.Find("tool1"), iTween.Hash("x", 6f, "y", -1.88f, "islocal", true, "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "drag_sponge1", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// The sponge becomes draggable and gets s1_col, and two arrows point to the spots to be wiped.
    /// </summary>
    void drag_sponge1() {
        GameObject.Find("sponge1").AddComponent<s1_drag>();
        GameObject.Find("sponge1").AddComponent<s1_col>();
        downArrow2(-1.07f, 1.02f);
        downArrow4(2.15f, -0.13f);
    }

    public void spong1_out() {
        // The 0.5 s delay holds the sponge in place briefly before it slides off to x -6.8.
        iTween.MoveTo(GameObject.Find("sponge1"), iTween.Hash("x", -6.8f, "y", -2.51f, "islocal", true, "delay",0.5f,  "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "showr_in", "oncompletetarget", this.gameObject));
    }

    void showr_in() {
        iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("x", 3.56f, "y", 0.85f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "drag_shower", "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// shower_check1 is set only once the shower can be dragged.
    /// </summary>
    void drag_shower() {
        GameObject.Find("shower").AddComponent<s1_drag>();
        GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
        GameManager.Instance.shower_check1 = true;
    }

    public void shower_out() {
        iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("x", 5.83f, "y", 1.49f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "tool2_in", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// tool2 comes in to the same local spot, (3.87, -2.19), that tool1 used, and sponge2 follows
    /// to the spot sponge1 used.
    /// </summary>
    void tool2_in() {
        iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash("x", 3.87f, "y", -2.19f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "sponge2_in", "oncompletetarget", this.gameObject));
    }

    void sponge2_in() {
        iTween.MoveTo(GameObject.Find("sponge2"), iTween.Hash("x", -3.74f, "y", -2.51f, "islocal", true, "time", 0.8f, "easetype", iTween.EaseType.easeInOutBack, "oncomplete", "drag_tool2", "oncompletetarget", this.gameObject));
    }

    void drag_tool2() {
        GameObject.Find("tool2").AddComponent<s1_drag>();
        GameObject.Find("tool2").AddComponent<ScaleBtnEffect>();
    }

    /// <summary>
    /// rotate2 tips tool2 to 64 degrees, then spray_it plays the spray particles.
    /// </summary>
    public void rotate2() {
        iTween.RotateTo(GameObject.Find("tool2"), iTween.Hash("z", 64f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "spray_it", "oncompletetarget", this.gameObject));
    }

    void spray_it() {
        GameObject.Find("spray").GetComponent<ParticleSystem>().Play();
        StartCoroutine(move_out());
    }

    /// <summary>
    /// The 2 s wait lets the spray play before tool2 leaves. Its rotation is reset right after the
    /// move starts, and MoveTo does not change rotation.
    /// </summary>
    IEnumerator move_out() {
        yield return new WaitForSeconds(2f);
        iTween.MoveTo(GameObject.Find("tool2"), iTween.Hash("x", 6f, "y", -1.88f, "islocal", true, "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "drag_sponge2", "oncompletetarget", this.gameObject));
        GameObject.Find("tool2").transform.localRotation = Quaternion.Euler(0, 0, 0);
    }

    /// <summary>
    /// Unlike sponge1, sponge2 also gets ScaleBtnEffect. Arrows 1 and 3 mark the second pair of
    /// spots.
    /// </summary>
    void drag_sponge2() {
        GameObject.Find("sponge2").AddComponent<s1_drag>();
        GameObject.Find("sponge2").AddComponent<s1_col>();
        GameObject.Find("sponge2").AddComponent<ScaleBtnEffect>();
        downArrow1(-0.01f, 1.84f);
        downArrow3(-1.9f, -0.44f);
    }

    public void spong2_out() {
        iTween.MoveTo(GameObject.Find("sponge2"), iTween.Hash("x", -6.8f, "y", -2.51f, "islocal", true, "delay", 0.5f, "time", 0.8f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "showr_in2", "oncompletetarget", this.gameObject));
    }

    void showr_in2() {
        iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("x", 3.56f, "y", 0.85f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "drag_shower2", "oncompletetarget", this.gameObject));
    }
    /// <summary>
    /// The second shower pass sets shower_check2 instead of shower_check1.
    /// </summary>
    void drag_shower2() {
        GameObject.Find("shower").AddComponent<s1_drag>();
        GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
        GameManager.Instance.shower_check2 = true;
    }

    /// <summary>
    /// This exit goes to (7.22, 0.06) rather than the first exit's (5.83, 1.49), and it ends the
    /// shower steps by calling show_origin.
    /// </summary>
    public void shower_out2() {
        iTween.MoveTo(GameObject.Find("shower"), iTween.Hash("x", 7.22f, "y", 0.06f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "show_origin", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// All three frame2 tweens wait 1 s. The move and the 1080-degree spin (three turns) take 1 s,
    /// while the shrink to 0 takes 1.5 s. The callback sits on the shrink, so shw_next fires about
    /// 2.5 s after this call, once frame2 has vanished.
    /// </summary>
    void show_origin() {
        GameObject.Find("stars3").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("frame2"), iTween.Hash("x", 3.31f, "y", -0.15f, "islocal", true, "delay",1f,"time", 1f, "easetype", iTween.EaseType.easeInQuad));
        iTween.ScaleTo(GameObject.Find("frame2"), iTween.Hash("x", 0f, "y", 0f,"delay",1f, "time", 1.5f, "easetype", iTween.EaseType.notUsed, "oncomplete", "shw_next", "oncompletetarget", this.gameObject));
        iTween.RotateTo(GameObject.Find("frame2"), iTween.Hash("z", 1080f, "delay",1f,"time", 1f, "easetype", iTween.EaseType.notUsed));
    }
    void shw_next() {
        // Range(4, 6) yields 4 or 5, so only voice4 or voice5 plays here.
        GameObject.Find("voice" + Random.Range(4, 6)).GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.8f, "y", -2.18f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "ad_effect", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// The end banner, particles and sound start together. leftArrow then restarts next's effect,
    /// and btn begins its repeating spin.
    /// </summary>
    void ad_effect() {
        iTween.MoveTo(GameObject.Find("end"), iTween.Hash("x", -0.23f, "y", 2.18f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "new_part", "oncompletetarget", this.gameObject));
        GameObject.Find("end_scene").GetComponent<ParticleSystem>().Play();
        GameObject.Find("end_sound").GetComponent<AudioSource>().Play();

        //leftarrow
        leftArrow(2.8f, -2.18f);
        StartCoroutine(btn());
    }

    void new_part() {
        GameObject.Find("end_stars").GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Each run waits 2 s, spins next to 1080 degrees after a further 1 s delay over 0.8 s, waits 2
    /// s more, then starts a fresh run. The spin therefore repeats on a 4 s cycle for as long as
    /// the coroutine keeps running.
    /// </summary>
    IEnumerator btn() {
        yield return new WaitForSeconds(2f);
        iTween.RotateTo(GameObject.Find("next"), iTween.Hash("z", 1080f, "delay", 1f, "time", 0.8f, "easetype", iTween.EaseType.notUsed));
        yield return new WaitForSeconds(2f);
        StartCoroutine(btn());
    }

    /// <summary>
    /// next loads the scene at build index 1 and increments the shared scene counter.
    /// </summary>
    void next() {
        Application.LoadLevel(1);
        GameManager.Instance.scene_count++;
        Debug.Log(GameManager.Instance.scene_count);
    }


}
