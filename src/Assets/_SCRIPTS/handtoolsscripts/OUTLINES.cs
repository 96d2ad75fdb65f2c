/*
 * Draws an outline behind an object's back sprite using eight copies of it, offset diagonally and
 * sideways. Setup builds the copies once the child SCON has created its renderers. Update then
 * eases the thickness up while Draw() is called each frame, eases it back toward zero once the
 * calls stop, and hides the copies when it gets near zero.
 */
using UnityEngine;
using System.Collections;
public class OUTLINES : MonoBehaviour {
	
	SCON scon;
	SpriteRenderer[] rends;
	bool draw;
	bool peaked;
	public float thickness;
	public float wantedthickness = 1.5f;
	bool initialized;
	int backindex;int frontindex;
	public float sine;
	// Use this for initialization
	void Start () {
		initialized = false;
		scon = GetComponentInChildren<SCON>();
		rends = new SpriteRenderer[8];
		StartCoroutine("Setup");

	}
	
	/// <summary>
	/// Waits 0.05 s before reading scon.Renderers. Without an SCON child nothing is built and
	/// initialized stays false, so Update does nothing.
	/// </summary>
	IEnumerator Setup () {
		if(GetComponentInChildren<SCON>() != null){
		yield return new WaitForSeconds(0.05f);
		for(int i = 0; i < rends.Length; i ++)
		{
			GameObject g = new GameObject("outlineSprite");
			rends[i] = g.AddComponent<SpriteRenderer>();


			// The back renderer is the one with the lower sortingOrder, or index 0 if there is
			// only one. Each copy is parented to it, so it follows the back sprite's position,
			// rotation and scale.
			backindex = 0;
			if(scon.Renderers.Length > 1)
			{
				if(scon.Renderers[1].sortingOrder < scon.Renderers[0].sortingOrder)
					backindex = 1;
				frontindex = backindex == 1?0:1;
			}


			g.transform.parent = scon.Renderers[backindex].transform;
			g.transform.localRotation = Quaternion.Euler(Vector3.zero);

		}
		draw = false;
		thickness = 0;
		initialized = true;
		}
	}

	void Update () {
		if(initialized)
		{
			if(draw)
			{
				// Before peaking, thickness closes a third of the remaining gap to 1.5 each frame
				// (0, 0.5, 0.83, 1.06...) and passes 1.49 after about a dozen frames. From then on
				// it eases to wantedthickness instead.
				if(peaked)
					thickness = Mathf.Lerp(thickness,wantedthickness,0.333334f);
				else
				{
					if(thickness > 1.49f)
						peaked = true;
					else
						thickness = Mathf.Lerp(thickness,1.5f,0.333334f);
				}
			}
			else
				thickness = Mathf.Lerp(thickness,0,0.333334f);
			if(thickness > 0.001f)
			{
				SpriteRenderer sr = scon.Renderers[backindex];
				
				for(int i = 0; i < rends.Length; i ++)
				{
					rends[i].sprite = sr.sprite;
					// Copies sit 10000 sorting orders behind the back sprite. Their offset is
					// thickness × 0.02, so 0.03 local units at a thickness of 1.5.
					rends[i].sortingOrder = sr.sortingOrder - 10000;
					rends[i].transform.localScale = Vector3.one;
					float th = thickness * 0.02f;
					if(i == 0)
						rends[i].transform.localPosition = new Vector3(1,1,0) * th;
					if(i == 1)
						rends[i].transform.localPosition = new Vector3(1,-1,0) * th;
					if(i == 2)
						rends[i].transform.localPosition = new Vector3(-1,1,0) * th;
					if(i == 3)
						rends[i].transform.localPosition = new Vector3(-1,-1,0) * th;
					if(i == 4)
						rends[i].transform.localPosition = new Vector3(-1,0,0) * th;
					if(i == 5)
						rends[i].transform.localPosition = new Vector3(1,0,0) * th;
					if(i == 6)
						rends[i].transform.localPosition = new Vector3(0,-1,0) * th;
					if(i == 7)
						rends[i].transform.localPosition = new Vector3(0,1,0) * th;
					rends[i].enabled = true;
					rends[i].color = COLBOT.GENCOLOR(0.7f + navigation.gcbase, 0.5f * navigation.gcsaturation, 0.75f * navigation.gcexposure,1);
				}
				sine += Time.deltaTime;
			}
			else
			{
				for(int i = 0; i < rends.Length; i ++)
				{
					rends[i].enabled = false;
				}
				peaked = false;
			}
			draw = false;
		}
	}

	public void Draw()
	{
		draw = true;
	}
	public void Hide()
	{
		draw = false;
	}
}
