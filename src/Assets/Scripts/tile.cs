/*
 * Ground tile that restyles itself on each slide change and reports player contact. It is white
 * below slide 2, colored from the shared settings on 2, and given a random quarter turn on 3. It
 * switches to animated on slide 5 and to still below it, and slide 0 sets its rotation target to
 * Mathf.PI/2.
 */
using UnityEngine;

public class tile : MonoBehaviour {
	basescript bs;
	
	SCON scon;
	// Use this for initialization
	static int layer;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		// layer is static, so each tile in Start order passes a different value here: -100, -101
		// and so on.
		scon.SetupScon("sprites", -100 - layer,0,4,2,1);
		
		layer++;
		scon.AddAnimation("animated", 1, 4);
		scon.AddAnimation("still", 1, 1);
		bs = GetComponent<basescript>();
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(bs.NEED_UPDATE){
			if(bs.SLIDE == 0){
				scon.LoadAnimation("still",true);
				scon.SetRotationTarget(Mathf.PI/2,0.2f);
			}
			int sw = 2;
			if(bs.SLIDE < sw){
			scon.SetColors(Color.white, -1);
			}
			int cc = 0;
			if(bs.SLIDE == cc + sw){
				scon.SetColors(COLBOT.GENCOLOR(navigation.gcbase + 0.1f,navigation.gcsaturation,navigation.gcexposure), -1);
			}
			cc++;
			if(bs.SLIDE == cc + sw){
				scon.SetRotationTarget(Random90Angle(),0.2f);
			}
			cc++;
			cc++;
			if(bs.SLIDE == cc + sw){
				scon.LoadAnimation("animated",true);
			}
			if(bs.SLIDE < cc + sw){
				scon.LoadAnimation("still",true);
			}
		}
	}
	float Random90Angle(){
		// The int upper bound is exclusive, so 0..3 pick the four quarter turns equally.
		int ran = Random.Range(0,4);
		if(ran == 0){return 0;}
		if(ran == 1){return Mathf.PI/2;}
		if(ran == 2){return Mathf.PI;}
		return Mathf.PI * 1.5f;
	
	
	}
	
	void OnCollisionStay2D(Collision2D c){
		// Matches by exact object name, so renaming the player stops landing detection.
		if(c.gameObject.name == "guy"){
			c.gameObject.GetComponent<guy>().YouOnGroundYo();
		}
	}
}
