using UnityEngine;

/// <summary>
/// Plays the logo on the first menu visit, then brings the menu in as a later visit does.
/// </summary>
public class Logo : MonoBehaviour {

	public void StartLogo() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "logo_out", "oncompletetarget", gameObject));
	}

	void logo_out() {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "delay", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "show_menu", "oncompletetarget", gameObject));
	}

	void show_menu() {
		GameObject.Find("MainMenu").transform.position = new Vector2(0, 0);
		GameObject.Find("MainMenu").GetComponent<mainmenu>().StartMenuObjects();
	}
}
