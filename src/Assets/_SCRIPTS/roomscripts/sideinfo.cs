/*
 * Whenever the slide state flags an update, rewrites its text to show the current slide out of 22.
 */
using UnityEngine;

public class sideinfo : MonoBehaviour {
	
	private TEXTOBJECT text;
	private basescript bs;
	
	private void Start () {
		bs = GetComponent<basescript>();
		text = GetComponent<TEXTOBJECT>();
	}
	
	// Update is called once per frame
	private void Update () {
		if (bs.NEED_UPDATE){
			text.SetText("(" + bs.SLIDE + "/22)");
		}
	}
}
