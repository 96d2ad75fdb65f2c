/*
 * Animates one logo letter. Start picks its sprite sheet and moves it to ten times its placed
 * position at zero scale. Update pulls it back with an easing velocity while coloring it from a
 * value shared by all letters.
 */
using UnityEngine;

public class SplashLetter : MonoBehaviour {

	SCON scon;
	public string letter;
	/// <summary>
	/// This field is static, so every letter shares it. Each Start draws a new random value, so the
	/// last letter started decides it, and holding space advances it once per letter each frame.
	/// </summary>
	static float colorbase = -1;
	float coloroffset;
	float sine;
	Vector2 vel;
	Vector2 targetpos;
	Vector2 missdir;
	void Start () {
		scon = GetComponentInChildren<SCON>();
		if(letter == "D")
		{
			scon.SetupScon("logo/D",-100,1,1,1,0);
			scon.AddAnimation("idle",0,6,false);
		}
		if(letter == "I")
		{
			scon.SetupScon("logo/I",-100,1,1,1,0);
			scon.AddAnimation("idle",0,6,false);

		}
		if(letter == "dot")
		{
			scon.SetupScon("logo/I_dot",-100,1,6,2,0);
			scon.AddAnimation("idle",0,6,false);
			coloroffset = 0.25f;
		}
		if(letter == "TT")
		{
			scon.SetupScon("logo/TT",-100,1,1,1,0);
			scon.AddAnimation("idle",0,6,false);

		}
		if(letter == "O")
		{
			scon.SetupScon("logo/O",-100,1,6,2,0);
			scon.AddAnimation("idle",0,6,false);
			coloroffset = -0.25f;

		}
		Destroy(GetComponent<SpriteRenderer>());
		colorbase = Random.Range(0f,1f);
		targetpos = transform.position;
		transform.position = targetpos * 10;
		scon.SetScale(0,0);
		scon.SetScaleTarget(1,1,0.0251234f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey("space"))
			colorbase += Time.deltaTime*0.05f;
		if(Input.GetKey("backspace"))
		{
			transform.position = Vector3.zero;
			vel = Random.insideUnitCircle.normalized;
			scon.SetScale(0,0);
		}
		scon.SetColors(COLBOT.GENCOLOR(colorbase,0.7f,1,1));
		scon.SetColors(COLBOT.GENCOLOR(colorbase + coloroffset,0.7f,1,1),1);
		Vector2 pos = transform.position;
		Vector2 dtp = targetpos - pos;
		// Velocity eases about 7% toward the remaining distance each frame, so letters overshoot
		// and settle like a damped spring.
		vel = Vector2.Lerp(vel,dtp,0.071234f);
		pos += vel;
		transform.position = pos;
	}
}
