/*
 * Builds one single-frame SCON animation for each frame of the sheet. The z and x keys then step
 * forward and back through them, wrapping at either end.
 */
using UnityEngine;

public class toggleanimation : MonoBehaviour {
	
	private SCON scon;
	public string spritesheet;
	public int animstart;
	public int frames;
	public int framejump;
	public Color color1;
	public Color color2;
	public int layer;
	
	private string[] anims;
	private int curanim;
	
	// Use this for initialization
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon(spritesheet,layer,1,framejump,2,1);
		scon.AddAnimation("idle",animstart,frames,true);
		
		anims = new string[frames];
		for (int i = 0; i < frames; i++){
			anims[i] = "anim"+i;
			scon.AddAnimation(anims[i],animstart+i,1,true);
		}
		curanim = 0;
		
		
		scon.SetColors(color1,-1);
		scon.SetColors(color2,1);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("z")){
			curanim++;
		}
		if (Input.GetKeyDown("x")){
			curanim--;
		}
		
		// A negative index wraps to the end first, so with 4 frames -1 becomes 3. The modulo then
		// wraps 4 back to 0.
		if (curanim < 0){ curanim += anims.Length;}
		curanim = curanim%anims.Length;
		
		scon.LoadAnimation(anims[curanim],true);
	}
}
