/*
 * Holds a per-object change flag and draws outlines from slide 16 on.
 */
using UnityEngine;

public class basescript : MonoBehaviour {
	OUTLINES outlines;
	
	/// <summary>
	/// Reading clears the flag, so only the first reader after each change sees true.
	/// </summary>
	public bool NEED_UPDATE{get{
		if(needupdate){
		needupdate = false;
		return true;}
		return false;
	}}
	public bool wantoutlines = true;
	bool needupdate;
	
	public int SLIDE{
		get{
			return navigation.slide;
		}
	}
	void Start () {
		needupdate = true;
		outlines = gameObject.AddComponent<OUTLINES>();
	}
	
	float sine = 0;
	
	void Update () {
		if(wantoutlines && SLIDE >= 16){
			outlines.Draw();
			if(SLIDE == 17){
			sine += Time.deltaTime;
			// Thickness swings between 1.5 and 28.5.
			outlines.wantedthickness = 15 + Mathf.Sin(sine*3)*13.5f;
			}else{
			outlines.wantedthickness = 1.5f;
			}
		}
	}
	public void SomethingChanged(){needupdate = true;}
}
