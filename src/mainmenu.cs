/*
 * Drives the main menu scene: on start it either runs the logo or places the menu and begins a
 * chain of iTween animations, keeps the background music playing, and forces landscape-left
 * orientation every frame. StartMenuObjects drops the title in, and its completion calls btns,
 * which slides in the play and rate buttons; the rate tween's completion then calls scale_btns to
 * start their looping pulse.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
    void Start()
    {
        Screen.fullScreen = false;
        // The flag is set on the first pass, so every later return to this scene skips the logo
        // and goes straight to the menu.
        if (!GameManager.Instance.b_IsFirstTime)
        {
            GameManager.Instance.b_IsFirstTime = true;
            GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
        }
        else
        {
            GameObject.Find("MainMenu").transform.position = new Vector2(0, 0);
            StartMenuObjects();
        }

        // Checking isPlaying first keeps a track that is already running from restarting when the
        // scene reloads.
        if (!GameObject.Find("bg_sound").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("bg_sound").GetComponent<AudioSource>().Play();
        }

        GameManager.Instance.scene_count = 0;
    }

    public void StartMenuObjects()
    {
        // oncomplete sends btns by name to this object, so renaming btns or scale_btns silently
        // breaks the animation chain.
        iTween.MoveTo(GameObject.Find("title"), iTween.Hash("x", 1.66f, "y", 0.89f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBounce, "oncomplete", "btns", "oncompletetarget", this.gameObject));
    }

    void btns()
    {
        iTween.ScaleTo(GameObject.Find("title"), iTween.Hash("x", 1.1f, "y", 0.95f, "time", 0.8f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));

        iTween.MoveTo(GameObject.Find("play"), iTween.Hash("x", 3.31f, "y", -1.41f, "islocal", true, "delay", 0.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic));
        iTween.MoveTo(GameObject.Find("rate"), iTween.Hash("x", 2.8f, "y", -2.42f, "islocal", true, "delay", 0.3f, "time", 1f, "easetype", iTween.EaseType.easeInOutElastic, "oncomplete", "scale_btns", "oncompletetarget", this.gameObject));
    }

    void scale_btns()
    {
        iTween.ScaleTo(GameObject.Find("play"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "loopType", iTween.LoopType.pingPong));
        iTween.ScaleTo(GameObject.Find("rate"), iTween.Hash("x", 1.1f, "y", 1.1f, "delay", 0.1f, "time", 1f, "easetype", iTween.EaseType.easeOutSine, "loopType", iTween.LoopType.pingPong));
    }

    void play()
    {
        Application.LoadLevel(1);
    }

    void rate()
    {
        TsAdsManager.RateUs();
    }

    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
