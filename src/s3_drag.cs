/*
 * Lets the player drag the scene's tools, sponges and shower with the mouse, with each behaviour
 * chosen by the GameObject's name. OnMouseDown pauses the object's tweens, raises its sorting
 * order, plays a sound and may move the Arrow9 hint through downArrow. OnMouseDrag follows the
 * cursor and tests per-name target rectangles, while OnMouseUp resumes the tweens and returns the
 * object to the position and order saved in Start. A completed drop destroys this component and
 * the collider and calls into s3_washroom. One shower object serves two stages, chosen by
 * GameManager.Instance.shower1 and shower2.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class s3_drag : MonoBehaviour
{
    private Vector3 screenPoint;
    /// <summary>
    /// Gap between the object and the cursor's world point at press time, added back each drag
    /// frame so the object does not jump to put its pivot under the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// World position captured in Start; OnMouseUp snaps back to it on any release that did not
    /// complete a drop.
    /// </summary>
    public Vector3 pos;
    public int sort_ord;

    /// <summary>
    /// Each event is raised at the end of its mouse handler, after the name-specific logic, so
    /// subscribers see the state that logic left.
    /// </summary>
    public event Action ActionDownEvent = null;
    public event Action ActionMoveEvent = null;
    public event Action ActionUpEvent = null;

    /// <summary>
    /// Resets the shared Arrow9 hint: hides it, stops its tweens and removes any DownArrowEffect or
    /// LeftArrowEffect before moving it to the given local position, adding a new DownArrowEffect
    /// and making it visible again.
    /// </summary>
    public void downArrow(float pX, float pY)
    {
        GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        iTween.Stop(GameObject.Find("Arrow9"));

        if (GameObject.Find("Arrow9").GetComponent<DownArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow9").GetComponent<DownArrowEffect>());
        }

        if (GameObject.Find("Arrow9").GetComponent<LeftArrowEffect>() != null)
        {
            Destroy(GameObject.Find("Arrow9").GetComponent<LeftArrowEffect>());
        }
        
        GameObject.Find("Arrow9").transform.localPosition = new Vector2(pX, pY);

        GameObject.Find("Arrow9").AddComponent<DownArrowEffect>();
        GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Home position and sorting order are saved before any drag, because OnMouseUp restores both.
    /// </summary>
    void Start()
    {
        pos = this.gameObject.transform.position;
        sort_ord = this.gameObject.GetComponent<tk2dSprite>().SortingOrder;
    }

    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        // Each branch pauses the object's idle tween so it does not fight the drag, and lifts the
        // sorting order so the object draws above the scene.
        if (transform.name == "tool1")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;

            downArrow(-3.15f, -2.12f);
            GameObject.Find("other_down").GetComponent<AudioSource>().Play();
            // cap is reparented before tweening, so its local target (2.31, -4.18) is measured in
            // s3_washroom's space.
            GameObject.Find("cap").transform.parent = GameObject.Find("s3_washroom").transform;
            iTween.MoveTo(GameObject.Find("cap"), iTween.Hash("x", 2.31f, "y", -4.18f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce));
        }

        if (transform.name == "sponge1")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;
            GameObject.Find("drop").GetComponent<tk2dSprite>().SortingOrder = 21;
            GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
        }

        // The two shower branches are told apart only by the flags; if both shower1 and shower2
        // were true, both would run.
        if (transform.name == "shower" && GameManager.Instance.shower1)
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
        }

        if (transform.name == "tool2")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
            GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
        }

        if (transform.name == "sponge2")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
            GameObject.Find("other_down").GetComponent<AudioSource>().Play();
        }

        if (transform.name == "sponge3")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;

            downArrow(-1.52f, 1.92f);

            GameObject.Find("waste_down").GetComponent<AudioSource>().Play();
        }

        if (transform.name == "tool3")
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 30;

            downArrow(-1.52f, 1.92f);

            GameObject.Find("other_down").GetComponent<AudioSource>().Play();
        }

        if (transform.name == "shower" && GameManager.Instance.shower2)
        {
            iTween.Pause(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;

            downArrow(1.37f, 1.67f);
        }

        if (ActionDownEvent != null) ActionDownEvent();
    }

    void OnMouseDrag()
    {
        Vector3 screenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 newPosition = Camera.main.ScreenToWorldPoint(screenPosition) + offset;
        // z is forced to 0 so the sprite stays on the 2D plane whatever depth the cursor maps to.
        this.gameObject.transform.position = new Vector3(newPosition.x, newPosition.y, 0);

        if (transform.name == "tool1")
        {
            // The nested checks form the rectangle -4.7 < x < -1.81, -3.36 < y < -1.31; entering
            // it mid-drag, for example at (-3, -2), completes the step at once, without waiting
            // for release.
            if (this.gameObject.transform.position.x > -4.7f)
            {
                if (this.gameObject.transform.position.y > -3.36f)
                {
                    if (this.gameObject.transform.position.x < -1.81f)
                    {
                        if (this.gameObject.transform.position.y < -1.31f)
                        {
                            // Removing this script and the collider stops further mouse events on
                            // the object, so no later OnMouseUp snaps it back to pos.
                            Destroy(this.gameObject.GetComponent<s3_drag>());
                            Destroy(this.gameObject.GetComponent<BoxCollider>());
                            Destroy(this.gameObject.GetComponent<ScaleBtnEffect>());
                            
                            iTween.Stop(this.gameObject);

                            // Random.Range with int bounds excludes the upper bound, so one of
                            // random1 to random7 plays.
                            GameObject.Find("random" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource>().Play();
                            GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            iTween.Pause(this.gameObject);

                            // The tool is placed at a fixed local spot before s3_washroom.rotate1
                            // is called.
                            this.gameObject.transform.localPosition = new Vector3(-2.21f, -1.94f);
                            GameObject.Find("s3_washroom").GetComponent<s3_washroom>().rotate1();
                        }
                    }
                }
            }
        }

        if (transform.name == "shower")
        {
            // Marks whether this frame counts as spraying, so water1 is stopped when the shower
            // leaves the area or shower1 is off.
            bool inShowerArea = false;

            if (this.gameObject.transform.position.x > -2.73f)
            {
                if (this.gameObject.transform.position.y > -4f)
                {
                    if (this.gameObject.transform.position.x < 4.83f)
                    {
                        if (this.gameObject.transform.position.y < 2.94f)
                        {
                            if (GameManager.Instance.shower1)
                            {
                                inShowerArea = true;

                                if (!GameObject.Find("water1").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("water1").GetComponent<ParticleSystem>().Play();
                                    this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
                                }

                                // Only dirt1's alpha is tested, but dirt1 to dirt11 and stain1 to
                                // stain8 all lose 0.007 per drag frame inside the area; from full
                                // opacity that takes 143 frames (1 / 0.007 is about 142.9) before
                                // the else branch finishes the stage.
                                if (GameObject.Find("dirt1").GetComponent<tk2dSprite>().color.a > 0)
                                {
                                    for (int i = 1; i <= 11; i++)
                                    {
                                        // The colour is rebuilt as white with the reduced alpha,
                                        // so any tint on these sprites is replaced.
                                        GameObject.Find("dirt" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("dirt" + i).GetComponent<tk2dSprite>().color.a - 0.007f);
                                    }

                                    for (int i = 1; i <= 8; i++)
                                    {
                                        GameObject.Find("stain" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("stain" + i).GetComponent<tk2dSprite>().color.a - 0.007f);
                                    }
                                }
                                else
                                {
                                    Destroy(this.gameObject.GetComponent<s3_drag>());
                                    Destroy(this.gameObject.GetComponent<BoxCollider>());

                                    GameObject.Find("water1").GetComponent<ParticleSystem>().Stop();

                                    // shower1 is cleared after shower_out so the first-stage
                                    // shower branches in OnMouseDown and OnMouseUp stop matching.
                                    GameObject.Find("s3_washroom").GetComponent<s3_washroom>().shower_out();
                                    GameManager.Instance.shower1 = false;
                                }
                            }
                        }
                    }
                }
            }

            if (!inShowerArea && GameObject.Find("water1").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("water1").GetComponent<ParticleSystem>().Stop();
            }
        }

        if (transform.name == "tool3")
        {
            // Drop rectangle for tool3 is -3.21 < x < 0.74, -0.89 < y < 2.38; as with tool1,
            // reaching it ends the drag and hands over to rotate2.
            if (this.gameObject.transform.position.x > -3.21f)
            {
                if (this.gameObject.transform.position.y > -0.89f)
                {
                    if (this.gameObject.transform.position.x < 0.74f)
                    {
                        if (this.gameObject.transform.position.y < 2.38f)
                        {
                            Destroy(this.gameObject.GetComponent<s3_drag>());
                            Destroy(this.gameObject.GetComponent<BoxCollider>());
                            Destroy(this.gameObject.GetComponent<ScaleBtnEffect>());
                            
                            iTween.Stop(this.gameObject);

                            GameObject.Find("random" + UnityEngine.Random.Range(1, 8)).GetComponent<AudioSource>().Play();
                            GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            iTween.Pause(this.gameObject);

                            this.gameObject.transform.localPosition = new Vector3(-3.03f, -0.31f);
                            GameObject.Find("s3_washroom").GetComponent<s3_washroom>().rotate2();
                        }
                    }
                }
            }
        }

        // Second shower stage, with its own rectangle (-1.86 < x < 3.5, -2.37 < y < 3.24), the
        // water2 particles, and overlays crack1, crack2, stain9 and stain10; crack1's alpha
        // decides completion.
        if (transform.name == "shower")
        {
            bool inShowerArea = false;

            if (this.gameObject.transform.position.x > -1.86f)
            {
                if (this.gameObject.transform.position.y > -2.37f)
                {
                    if (this.gameObject.transform.position.x < 3.5f)
                    {
                        if (this.gameObject.transform.position.y < 3.24f)
                        {
                            if (GameManager.Instance.shower2)
                            {
                                inShowerArea = true;

                                if (!GameObject.Find("water2").GetComponent<ParticleSystem>().isPlaying)
                                {
                                    GameObject.Find("water2").GetComponent<ParticleSystem>().Play();
                                    this.gameObject.GetComponent<tk2dSprite>().SortingOrder = 25;
                                }

                                if (GameObject.Find("crack1").GetComponent<tk2dSprite>().color.a > 0)
                                {
                                    for (int i = 1; i <= 2; i++)
                                    {
                                        GameObject.Find("crack" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("crack" + i).GetComponent<tk2dSprite>().color.a - 0.007f);
                                    }

                                    for (int i = 9; i <= 10; i++)
                                    {
                                        GameObject.Find("stain" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("stain" + i).GetComponent<tk2dSprite>().color.a - 0.007f);
                                    }
                                }
                                else
                                {
                                    // Finishing this stage also hides Arrow9, which downArrow
                                    // showed when the shower was pressed while shower2 was set.
                                    Destroy(this.gameObject.GetComponent<s3_drag>());
                                    Destroy(this.gameObject.GetComponent<BoxCollider>());

                                    GameObject.Find("water2").GetComponent<ParticleSystem>().Stop();
                                    GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

                                    GameObject.Find("s3_washroom").GetComponent<s3_washroom>().shower_out_again();
                                    GameManager.Instance.shower2 = false;
                                }
                            }
                        }
                    }
                }
            }

            // Same stop rule as the first stage, applied to water2.
            if (!inShowerArea && GameObject.Find("water2").GetComponent<ParticleSystem>().isPlaying)
            {
                GameObject.Find("water2").GetComponent<ParticleSystem>().Stop();
            }
        }

        if (ActionMoveEvent != null) ActionMoveEvent();
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        // Each branch resumes the paused tween and restores the saved sorting order and position;
        // a drop that completed has already destroyed this component, so only unfinished drags get
        // here.
        if (transform.name == "tool1")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;

            GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }

        if (transform.name == "sponge1")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;
        }

        // The flags are read at release time; after a stage is finished the flag is false, so that
        // stage's branch is skipped.
        if (transform.name == "shower" && GameManager.Instance.shower1)
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;

        }

        if (transform.name == "tool2")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;
        }

        if (transform.name == "sponge2")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;
        }

        if (transform.name == "sponge3")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;
            // sponge3 and tool3 showed Arrow9 on press, so releasing them hides it again.
            GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }

        if (transform.name == "tool3")
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;
            GameObject.Find("Arrow9").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        }

        if (transform.name == "shower" && GameManager.Instance.shower2)
        {
            iTween.Resume(this.gameObject);
            this.gameObject.GetComponent<tk2dSprite>().SortingOrder = sort_ord;
            this.gameObject.transform.position = pos;

        }

        if (ActionUpEvent != null) ActionUpEvent();
    }
}
