using UnityEngine;

public class TutorialBalloon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only x is checked, and the easing Lerp may take many frames to land exactly on 1.
		if(transform.localScale.x != 1.0f)
		{
			transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1.0f, 1.0f, 1.0f), 8.0f * Time.deltaTime);
		}
	}
}
