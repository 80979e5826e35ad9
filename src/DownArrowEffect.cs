using UnityEngine;

/// <summary>
/// Bobs the hint arrow down from where it was put, until the effect and its tween are removed.
/// </summary>
public class DownArrowEffect : MonoBehaviour {

	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y - 0.2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
}
