/*
 * Drives one orthographic camera from static state, so any script can steer it through SET, LERP,
 * SHAKE, PUSH, ZOOM, ZOOMBUMP and SETROTATION without a reference. Those calls only write targets.
 * Update does nothing outside play mode; in play mode it eases toward the targets and places the
 * camera at position plus the shake offset plus a slow sine sway. orthosizeratio is pixels per
 * world unit, and the half-extents it yields, orthowidth and orthoheight, are what ONSCREEN and
 * DIRECTIONTOSCREEN test against.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CAM : MonoBehaviour {

	Camera thiscamera;
	public static Vector2 position;
	public Vector2 public_position;
	
	public static float orthosizeratio = 100;
	public static float orthoheight = 1;
	public static float orthowidth = 1;
	
	/// <summary>
	/// Zoom eases in two stages at 1% per frame each: orthosizeratiotarget to temporthtarget to
	/// orthosizeratio. A ZOOM therefore starts gently, and a ZOOMBUMP kick on the middle stage
	/// fades back.
	/// </summary>
	public static float temporthtarget;
	public static float orthosizeratiotarget;
	static float orthosizetarget;
	
	static float shaketimer;
	static float shakedelay = 0.05f;
	static float shakedelaytimer;
	
	static Vector2 shakepos;
	static Vector2 shakepostarget;
	
	public static Color backgroundcolor = Color.black;
	
	static float drunksine = 0;
	static float drunkdist;
	public static Vector2 drunk;
	public float drunkness = 0.75f;
	public static float lerpz = 0.05f;
	
	static Vector2 rotationtarget;
	static Vector2 rotation;
	public float orheight = 0;
	// Use this for initialization
	void Start () {
		
		thiscamera = GetComponent<Camera>();
		float ort = 100;
		orthosizeratio = ort;
		
		temporthtarget = ort;
		orthosizeratiotarget = ort;
		
		
		
		drunk = Vector2.zero;
		
		shakepos = Vector2.zero;
		
		position = new Vector2(10,10);
		rotation = rotationtarget = new Vector2(0,1);
		
	}
	// Update is called once per frame
	void Update () {
		
		if(Application.isPlaying){
			
			// One world unit spans orthosizeratio pixels whatever the resolution; a 720-pixel-high
			// screen at 100 gives orthoheight 3.6.
			orthoheight = Screen.height/(orthosizeratio*2f) ;
			orthowidth = Screen.width/(orthosizeratio*2f);
			thiscamera.orthographicSize = orthoheight;
		
		orthosizeratio = Mathf.Lerp(orthosizeratio, temporthtarget, 0.01f);
		temporthtarget = Mathf.Lerp(temporthtarget,orthosizeratiotarget,0.01f);
		
		handleShake();
		drunksine += Time.deltaTime*drunkness;
		if(drunkness > 0.0001f){
		drunkdist = Mathf.Lerp(drunkdist, Mathf.Sin(drunksine)+1, 0.1f);
		// drunkdist stays within 0..2, so the sway reaches at most 0.25 units per axis; with
		// drunkness near zero the last offset is kept.
		drunk = new Vector2(Mathf.Sin(drunksine),Mathf.Cos(drunksine * 0.9312314f)) * drunkdist * 0.125f;
		}
		
		
		Vector3 newpos = position + shakepos + drunk;
		newpos.z = -10;
		
		thiscamera.transform.position  = newpos;
		rotation = Vector2.Lerp(rotation, rotationtarget, lerpz);
		// Turns the rotation vector into a Z angle; (0,1) gives 180+180, upright, and (1,0) gives
		// 270 degrees.
		thiscamera.transform.rotation = Quaternion.Euler(new Vector3(0,0,180+Mathf.Atan2(rotation.normalized.x,-rotation.normalized.y)*180/Mathf.PI));
		Camera.main.backgroundColor = backgroundcolor;
		
		if(Input.GetKey(KeyCode.LeftShift)){
			if(Input.GetKeyDown("q")){
				orthosizeratiotarget = 50;
			}
			if(Input.GetKeyDown("e")){
				orthosizeratiotarget = 100;
			}
			if(Input.GetKeyDown("t")){
				orthosizeratiotarget = 200;
			}
		}
		public_position = newpos;
		}
		
	}
	void handleShake(){
		if(shaketimer > 0){
			shaketimer -= Time.deltaTime;
			if(shakedelaytimer < shakedelay){
				shakedelaytimer += Time.deltaTime;
			}else{
				shakedelaytimer -= shakedelay;
				shakepostarget = UnityEngine.Random.insideUnitCircle.normalized;
			}
		}else{
			shaketimer = 0;
		}
		// The offset eases toward a unit direction times the remaining shake time, so shaking
		// fades as the timer runs down and settles at zero once it reaches 0.
		shakepos = Vector2.Lerp(shakepos, shakepostarget*shaketimer,lerpz);
	}
	
	public static void SET(Vector2 pos){
		position = pos;
	}
	public static void LERP(Vector2 pos, float z = -1){
		if(z < 0){z = lerpz;}
		position = Vector2.Lerp(position, pos,z);
	}
	
	public static void SHAKE(float time){
		// A shorter shake never cuts a longer running one short.
		if(time > shaketimer){
		shaketimer = time;
		}
	}
	
	public static void PUSH( float x, float y = 0){
		PUSH(new Vector2(x,y));
	}
	public static void PUSH(Vector2 direction){
		// Jumps the offset at once; it then eases back to zero, or toward the shake target while a
		// shake runs.
		shakepostarget = shakepos = direction;
	}
	
	public static void ZOOM(int z = 100){
		orthosizeratiotarget = z;
	}
	
	public static void ZOOMBUMP(int z = 50){
		temporthtarget += z;
	}
	
	public static void SETROTATION(Vector2 rot){
		rotationtarget = rot;
	}
	
	public static Vector2 DIRECTIONTOSCREEN(Vector2 pos, Vector2 bounds, bool discreet = false){
		return DIRECTIONTOSCREEN(pos,bounds.x,bounds.y,discreet);
	}
	
	public static Vector2 DIRECTIONTOSCREEN(Vector2 pos, float width = 0, float height = 0, bool discreet = false){
		// Positive dist.x means the point lies left of the camera center.
		Vector2 dist = position - pos;
		float x = 0;
		float y = 0;
		width *= 0.5f;
		height *= 0.5f;
		// Discreet mode gives -1, 0 or 1 per axis; otherwise it gives how far past the edge,
		// widened by half the object size. With orthowidth 6.4, width 2 and dist.x 10 the result x
		// is 2.6.
		if(discreet){
			if(dist.x > orthowidth + width){
				x = 1;
			}
			if(dist.x < - orthowidth - width){
				x = -1;
			}
			if(dist.y > orthoheight + height){
				y = 1;
			}
			if(dist.y < - orthoheight - height){
				y = -1;
			}
		}else{
			
			if(dist.x > orthowidth + width){
				x = dist.x - (orthowidth + width);
			}
			if(dist.x < - orthowidth - width){
				x = dist.x + (orthowidth + width);
			}
			if(dist.y > orthoheight + height){
				y = dist.y - (orthoheight + height);
			}
			if(dist.y < - orthoheight - height){
				y = dist.y + (orthoheight + height);
			}
		}
		return new Vector2(x,y);
	}
	
	public static bool ONSCREEN(Vector2 pos, Vector2 bounds){
		return ONSCREEN(pos,bounds.x,bounds.y);
	}
	
	public static bool ONSCREEN(Vector2 pos, float width = 0, float height = 0){
		width *= 0.5f;
		height *= 0.5f;
		Vector2 dist = position;
		// With orthowidth 6.4 and width 2, points up to 7.4 units off center horizontally still
		// count as on screen.
		float xsize = Mathf.Abs(pos.x-dist.x) - width;
		if(xsize > orthowidth){return false;}
		float ysize = Mathf.Abs(pos.y-dist.y) - height;
		if(ysize > orthoheight){return false;}
		return true;
		
	}
}
