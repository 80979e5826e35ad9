using UnityEngine;

/// <summary>
/// Bobs the hint arrow left from where it was put, until the effect and its tween are removed.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {

	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.localPosition.x - 0.2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong));
	}
}
