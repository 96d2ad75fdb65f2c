/*
 * Reacts to MENU clicks by loading the scene the chosen item names, quitting on quit, or pushing
 * and shaking the camera for any other name. Each frame it also eases the camera toward the origin
 * and keeps this object 50 pixels in from the screen's top-left corner.
 */
using UnityEngine;

public class menulogic : MonoBehaviour {

	MENU menu;
	Vector2 campos;
	void Start () {
		menu = GetComponent<MENU>();
		CAM.orthosizeratiotarget = 64;
		campos = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () {
		if(menu.OnClick)
		{
			if(menu.ItemName == "start")
			{
				Application.LoadLevel("MainScene");
			}
			else if(menu.ItemName == "endless")
				Application.LoadLevel("endless");
			else if(menu.ItemName == "presentation")
				Application.LoadLevel("present");
			else if(menu.ItemName == "helping_hand")
				Application.LoadLevel("helping_hand");
			else if(menu.ItemName == "quit")
			{
				//quit game
				CAM.PUSH(0,-1);
				Application.Quit();
			}
			else
			{
				CAM.PUSH(Random.insideUnitCircle);
				CAM.SHAKE(0.5f);
			}
		}
		CAM.LERP(campos,-1);
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(50,Screen.height - 50,0));
	}
}
