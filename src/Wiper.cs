/*
 * Slides the object each frame until its local x reaches -10.8, then snaps x to 10.8 and
 * deactivates it.
 */
using UnityEngine;

public class Wiper : MonoBehaviour {

	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if(!(transform.localPosition.x <= -10.8f))
			transform.Translate(26.0f * Time.deltaTime, 0.0f, 0.0f);
		else
		{
			var newX = 10.8f;
			var newpos = transform.localPosition;	
			newpos.x = newX;
			transform.localPosition = newpos;
			gameObject.active = false;
		}
	}
}
