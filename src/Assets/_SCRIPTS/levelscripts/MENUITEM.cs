/*
 * A menu entry that shows its NAMEUPDATER display name. Its TextMesh fades toward 80% white while
 * MENU marks it selected and toward 30% otherwise, closing a fifth of the gap each frame.
 */
using UnityEngine;

public class MENUITEM : MonoBehaviour {
	float defaultort;
	public bool selected;
	bool onselected;
	public bool OnSelected{get{if(onselected){onselected = false; return true;} return false;}}
	TextMesh tmesh;
	Vector2 startpos;
	void Awake () {
		tmesh = GetComponent<TextMesh>();
		startpos = transform.localPosition;
		defaultort = CAM.orthosizeratiotarget;
		SetText(GetComponent<NAMEUPDATER>().displayname);
	}
	
	// Update is called once per frame
	void Update () {
		if(selected)
		{
			tmesh.color = Color.Lerp(tmesh.color,Color.white * 0.8f,0.2f);
		}
		else
		{
			tmesh.color = Color.Lerp(tmesh.color,Color.white * 0.3f,0.2f);
		}
		tmesh.characterSize = 0.0128f;
	}
	public void SetText(string displaytext)
	{
		GetComponent<TextMesh>().text = displaytext;
	}
}
