/*
 * Animates a tree across the slides: grey and upright before slide 2, coloured at 2, then at 3
 * given a randomised colour, its stored scale and its lean. It animates at 5, and from slide 11 it
 * sways by a wobble that the guy's horizontal speed feeds on contact and that decays each frame.
 */
using UnityEngine;

public class treescript : MonoBehaviour {
	
	private basescript bs;
	private SCON scon;
	private Vector2 scale;
	private Vector2 position;
	public float anglerotation;
	public string spritesheet;
	public int animstart;
	public int spritelayer = -95;
	public float spriteflip = 1;
	public float spritepush;
	
	public float color = 0.5f;
	public float coloroffset = 0.2f;
	
	private float wobble;
	public float wobbleamount = 0.8f;
	private float sine;
	
	// Use this for initialization
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon(spritesheet,spritelayer,1,4,2);
		scon.AddAnimation("idle",animstart,4,true);
		scon.AddAnimation("still",animstart,1,true);
		scon.SetColors(Color.grey,-1);
		

		bs = GetComponent<basescript>();
		// The inspector scale is kept here and the transform is reset to 1, so size comes only
		// from the SCON scale target restored at slide 3.
		scale = new Vector2(transform.localScale.x,transform.localScale.y);
		transform.localScale = new Vector3(1,1,1);
		scon.SetSpritePositions(new Vector2(0,spritepush),-1);
		transform.position += new Vector3(0,-1,0);
		position = transform.position;
		
		sine = Random.Range(-99999,-95000);
	}
	
	// Update is called once per frame
	void Update () {
		if (bs.NEED_UPDATE){
			if (bs.SLIDE < 2){
				scon.SetColors(Color.grey,-1);
				scon.SetColors(new Color(0.4f,0.4f,0.4f),1);
				scon.SetScaleTarget(1,1,-1);
				scon.SetRotationTarget(Mathf.PI*0.5f,0.2f);
			}
			// This runs after the slide-below-2 block, so at slide 0 the scale target of 1 is
			// overridden with 0.
			if (bs.SLIDE < 1){
				scon.SetScaleTarget(0,0,-1);
			}
			if (bs.SLIDE == 2){
				scon.SetColors(COLBOT.GENCOLOR(color,navigation.gcsaturation,navigation.gcexposure,1),-1);
				scon.SetColors(COLBOT.GENCOLOR(color+coloroffset,navigation.gcsaturation,navigation.gcexposure,1),1);
			}
			if (bs.SLIDE == 3){
				
				scon.SetColors(Random.Range(color-0.05f,color+0.05f),navigation.gcsaturation,navigation.gcexposure,coloroffset,coloroffset*0.5f,1,-1);
				scon.SetScaleTarget(scale.x,scale.y,-1);
				scon.SetRotationTarget(anglerotation+Mathf.PI*0.5f,0.2f);
			}
			if (bs.SLIDE == 5){
				scon.LoadAnimation("idle",true);
			}
			if (bs.SLIDE < 5){
				scon.LoadAnimation("still",true);
			}
			
		}
		if (bs.SLIDE >= 11){
			// Decays by 5% per frame, so a wobble halves in about 14 frames.
			wobble*=0.95f;
			sine += Time.deltaTime;
			scon.SetRotationTarget(anglerotation + Mathf.PI*0.5f + wobbleamount * wobble *Mathf.Sin(sine * 10),0.2f);
		}
	}
	
	private void OnTriggerStay2D(Collider2D c){
		if (c.name == "guy"){
			var g = c.gameObject.GetComponent<guy>();
			if (Mathf.Abs(g.vel.x) > 0.05f){
				// Adds a quarter of the guy's velocity on every contact step, clamped to ±2. For
				// example, a vel.x of 1 adds 0.25.
				wobble += g.vel.x * 0.25f;
				float wobblemax = 2;
				if (wobble > wobblemax){
					wobble = wobblemax;
				}
				if (wobble < -wobblemax){
					wobble = -wobblemax;
				}
			}
		}
	}
}
