/*
 * Keeps the object's name equal to itemname, also in the editor. MENU.ItemName reads that name
 * lowercased.
 */
using UnityEngine;
[ExecuteInEditMode]
public class NAMEUPDATER : MonoBehaviour {
	public string itemname = "uninitialized";
	public string displayname = "ugh";
	void Update()
	{
		if(gameObject.name != itemname)
			gameObject.name = itemname;
	}
}
