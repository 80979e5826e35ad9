using UnityEngine;

/// <summary>
/// The script of scene 1: loads the stage that GameManager.Instance.scene_count names, 0 the
/// reception (scene 2), 1 the washroom (scene 3) and 2 the pool (scene 4).
/// </summary>
public class stage_loader : MonoBehaviour {

	void Start () {
		Application.LoadLevel(GameManager.Instance.scene_count + 2);
	}
}
