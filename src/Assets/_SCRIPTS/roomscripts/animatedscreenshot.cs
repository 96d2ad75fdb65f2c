/*
 * Replaces the object's own SpriteRenderer with a two-renderer SCON that plays frames from
 * animstart. color1 goes to both renderers, then color2 overrides renderer 1.
 */
using UnityEngine;

public class animatedscreenshot : MonoBehaviour {

	SCON scon;
	public string spritesheet;
	public int animstart;
	public int frames;
	public int framejump;
	public Color color1;
	public Color color2;
	public int layer;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());

		scon = GetComponentInChildren<SCON>();
		scon.SetupScon(spritesheet,layer,1,framejump,2,1);
		scon.AddAnimation("idle",animstart,frames);
		scon.SetColors(color1);
		scon.SetColors(color2,1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
