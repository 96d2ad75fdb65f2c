/*
 * Keeps a selection index over the MENUITEM children found in Awake and marks the chosen one
 * selected each frame. The vertical axis moves the selection, and a Submit press is latched until
 * OnClick reports it once.
 */
using UnityEngine;

public class MENU : MonoBehaviour {
	int selected;
	MENUITEM[] items;
	float oldaxis;
	bool onclick;
	public bool OnClick{get{if(onclick){onclick = false; return true;} return false;}}
	public MENUITEM Item{get{return items[selected];}}
	public string ItemName{get{return items[selected].name.ToLower();}}
	void Awake()
	{
		items = GetComponentsInChildren<MENUITEM>();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//set selected states
		int items_length = items.Length;
		for(int i = 0; i < items_length; i ++)
		{
			items[i].selected = i == selected;
		}
		//select logic
		if(Input.GetButtonDown("Submit"))
			onclick = true;
		else
		{
			//selection click
			float vert = Input.GetAxis("Vertical");
			float tol = 0.2f;
			// The selection moves only when the axis crosses ±0.2 from inside, so holding the
			// stick steps once: 0 then 0.5 moves up, but a following 0.6 does not. Indices wrap at
			// both ends.
			if(vert > tol && tol > oldaxis)
				selected --;
			if(vert < -tol && -tol < oldaxis)
				selected ++;
			if(selected < 0)
				selected = items_length-1;
			if(selected >= items_length)
				selected = 0;
			oldaxis = vert;
		}
	}
}
