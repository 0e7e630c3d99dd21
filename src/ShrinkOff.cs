using UnityEngine;

public class ShrinkOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Waits 3 seconds, then shrinks the object to zero over half a second with a back-in
		// ease.
		LeanTween.scale(gameObject, Vector3.zero, .5f).setEase(LeanTweenType.easeInBack).setDelay(3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
