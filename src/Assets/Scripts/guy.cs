/*
 * Player character: W jumps, A and D walk. Horizontal motion is integrated into pos and written to
 * x each frame, while y is left to the Rigidbody2D. Tiles call YouOnGroundYo on contact, opening a
 * 0.25 s window in which jumping and ground animations are allowed. SetScale adds squash and
 * stretch from slide 13 and camera shake on slide 19, and slide changes reported by basescript
 * reset position and colors.
 */
using UnityEngine;

public class guy : MonoBehaviour {
	
	basescript bs;
	SCON scon;
	
	Rigidbody2D body;
	public float movespeed = 5;
	public float jumpheight = 10;
	
	public Vector2 vel;
	
	public Vector2 pos;
	
	string a_idle;
	string a_jump;
	
	float ongroundtimer = 0;
	float jumping = 0;
	bool moved;
	
	float walkdir = 1;
	// Use this for initialization
	void Start () {
		
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("sprites", -90, 1, 6, 2);
		scon.AddAnimation("walk", 15, 6);
		scon.AddAnimation("jump", 55, 4);
		scon.AddAnimation("jumpstill",55,1);
		scon.AddAnimation("idle", 5, 4);
		scon.AddAnimation("idlestill",5,1);
		scon.SetColors(Color.grey,1);
		a_idle = "idlestill";
		a_jump = "jumpstill";
		
		bs = GetComponent<basescript>();
		
		body = GetComponent<Rigidbody2D>();
		pos = transform.position;
		vel = Vector2.zero;
	}
	
	bool shouldspawndirt;
	bool landed;
	
	void Update () {
	
		if(bs.NEED_UPDATE){
			if(bs.SLIDE == 0){
				vel = Vector3.zero;
				body.velocity = Vector3.zero;
				transform.position = 
				pos = new Vector3(10,11,0);
				a_idle = "idlestill";
				a_jump = "jumpstill";
			}
			if(bs.SLIDE < 3){
			scon.SetColors(new Color(0.8f,0.8f,0.8f), -1);
						scon.SetColors(Color.grey,1);
			}
		}
		
		Controls();
		pos += vel * Time.deltaTime * movespeed;
		// Only x comes from pos; y keeps what physics produced.
		transform.position = new Vector3(pos.x, transform.position.y);
			
		SlideSteps();
		
	}
	void Controls(){
		
		Vector2 walkvec = Vector2.zero;
		
		if(Input.GetKeyDown(KeyCode.Return)){
					vel = Vector3.zero;
				body.velocity = Vector3.zero;
				transform.position = 
				pos = new Vector3(10,11,0);
		}
		
		//WALKERY
		bool jumped = false;
		if(ongroundtimer > 0){
			if(Input.GetKeyDown("w")){
				body.AddForce(new Vector2(0,jumpheight));
				jumped = true;
				// Negative marks the body as airborne, so the next accepted contact is treated as
				// a landing.
				ongroundtimer =  -1;
				transform.position = new Vector3(transform.position.x, transform.position.y - 0.001f);
				// For 0.1 s contacts are ignored, so touching the tile at takeoff doesn't end the
				// jump.
				jumping = 0.1f;
				if(bs.SLIDE == 19){
				CAM.SHAKE(0.5f);
				CAM.PUSH(new Vector2(0,0.3f));
				}
			}
		}else{
			jumping -= Time.deltaTime;
		}
		if(Input.GetKey("a")){walkvec.x -= 1;walkdir = -1;}
		if(Input.GetKey("d")){walkvec.x += 1;walkdir = 1;}
		
		bool newmoved = walkvec.magnitude > 0.1f;
		
		if(ongroundtimer > 0){
			if(newmoved){
				shouldspawndirt = true;
				scon.LoadAnimation("walk",true);
			}else{
				scon.LoadAnimation(a_idle,true);
			}
			// If contact stops for 0.25 s the timer goes negative, the jump animation plays, and
			// the next contact counts as a landing.
			ongroundtimer -= Time.deltaTime;
		}else{
			
			scon.LoadAnimation(a_jump,true);
		}
		SetScale(newmoved, jumped);
		moved = newmoved;
		// Eases 40% of the way per frame; holding D from rest gives 0.4, 0.64, 0.784.
		vel = Vector2.Lerp(vel, walkvec, 0.4f);
	}
	
	
	void SetScale(bool newmoved, bool jumped){
		float extrax = 1;
		float extray = 1;
		
		bool change = false;
		
		bool wiggly = false;
		
		if(bs.SLIDE >= 13){
			wiggly = true;
		}
		if(newmoved && !moved){
			if(ongroundtimer > 0){
				if(wiggly){
				extrax = 1.1f;
				extray = 0.85f;
				}
			}
			change = true;
		}
		// walkdir differing in sign from the current sprite scale means the character has just
		// turned.
		if(Mathf.Sign(walkdir)!= Mathf.Sign(scon.Scale.x)){
			if(ongroundtimer > 0){
				if(wiggly){
					if(bs.SLIDE == 19){
					CAM.SHAKE(0.75f);
					CAM.PUSH(new Vector2(0.1f,0));
					}
					
				extrax = 1.1f;
				extray = 0.7f;
				}
			}
			change = true;
		}
		
		if(jumped){
			if(wiggly){
			extray = 1.4f;
			extrax = 0.7f;
			}
			change = true;
		}
		if(landed){
			if(wiggly){
			extray = 0.65f;
			extrax = 1.2f;
			change = true;
			landed = false;
			}
		}
		if(change){
			// The extra factors go only into SetScale, while the target stays walkdir by 1, so the
			// squash shows once against a normal-size target.
			scon.SetScale(walkdir*extrax, 1*extray, -1);
			scon.SetScaleTarget(walkdir, 1,0.1f);
		}
		// Shifts the sprites by (scale.y - 1) * 0.6, so a y scale of 1.4 raises them 0.24.
		scon.SetSpritePositions(new Vector2(0,(scon.Scale.y-1) * 0.6f),-1);
	}
	
	void SlideSteps(){
		if(bs.SLIDE == 2){
			scon.SetColors(COLBOT.GENCOLOR(0.3f + navigation.gcbase,navigation.gcsaturation,navigation.gcexposure),-1);
			scon.SetColors(COLBOT.GENCOLOR(0.45f + navigation.gcbase,navigation.gcsaturation,navigation.gcexposure),1);
		}
		// Below slide 5 only the idle name is reset; the jump name returns to "jumpstill" only on
		// the slide-0 reset.
		if(bs.SLIDE >= 5){
				a_idle = "idle";
				a_jump = "jump";
			}else{
				a_idle = "idlestill";
			}
	}
	
	public void YouOnGroundYo(){
		if(jumping <= 0){
			if(ongroundtimer < 0){
				landed = true;
				if(bs.SLIDE == 19){
					CAM.SHAKE(1);
					CAM.PUSH(new Vector2(0,0.7f));
				}
			}
			ongroundtimer = 0.25f;
		}
	}
}
