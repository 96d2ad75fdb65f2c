/*
 * Places the object on screen at slide 4 and far off before it. Each frame it tints the sprite
 * from col, which the z and x keys step down and up by 0.05.
 */
using UnityEngine;

public class overlaycolor : MonoBehaviour {
	
	private basescript bs;
	private SpriteRenderer ren;
	private float col;
	
	
	// Use this for initialization
	void Start () {
		bs = GetComponent<basescript>();
		ren = GetComponent<SpriteRenderer>();
		col = 0.7f;
	}
	
	// Update is called once per frame
	void Update () {
		if (bs.NEED_UPDATE){
			var slide = 4;
			if (bs.SLIDE < slide){
				transform.position = new Vector3(100,100,0);
			}
			if (bs.SLIDE == slide){
				transform.position = new Vector3(10,10,0);
			}
		}
		ren.color = COLBOT.GENCOLOR(col,1,1,0.2f);
		if (Input.GetKeyDown("z")){
			col -= 0.05f;
			// Wraps around below zero, so a value of -0.05 becomes 0.95.
			if (col < 0){ col++; }
		}
		if (Input.GetKeyDown("x")){
			col += 0.05f;
			if (col > 1){ col--; }
		}
	}
}
