/*
 * Hides the cursor and, when basescript on the same object reports a slide change, sets the camera
 * background: black on slide 0, a dim purple from COLBOT on slide 2, unchanged elsewhere.
 */
using UnityEngine;

public class GameControls : MonoBehaviour {
	basescript bs;
	Camera thiscamera;
	CAM thiscam;
	public bool setcolor = true;
	// Use this for initialization
	void Start () {
		Cursor.visible = false;
		bs = GetComponent<basescript>();
		thiscamera = GetComponent<Camera>();
		thiscam = GetComponent<CAM>();
	}
	// Update is called once per frame
	void Update () {
		
		int sw = 0;
		int cc = 0;
		if(bs.NEED_UPDATE){
		if (setcolor){
			if(bs.SLIDE == cc + sw){
				CAM.backgroundcolor = Color.black;
			}
			cc++;
			cc++;
			if(bs.SLIDE == cc + sw){
				CAM.backgroundcolor = COLBOT.GENCOLOR(0.7f,0.5f,0.3f);
			}
		}
		}
	}
}
