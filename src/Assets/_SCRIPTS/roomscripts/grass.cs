/*
 * A grass tuft that appears from slide 7. After slide 10 it sways when the object named guy moves
 * through its trigger: the player's speed builds a wobble that decays each frame and drives
 * rotation and scale around upright.
 */
using UnityEngine;

public class grass : MonoBehaviour {

	basescript bs;
	SCON scon;
	Vector2 scale;
	Vector2 position;
	float wobble;
	float sine;
	public int anim;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("sprites",-150,1,4,1,1);
		scon.AddAnimation("idle",47 + anim*4,4);
		scon.SetColors(Color.grey);
		bs = GetComponent<basescript>();
		scale = new Vector2(transform.localScale.x,transform.localScale.y);
		transform.localScale = new Vector3(1,1,1);
		position = transform.position;
		sine = Random.Range(-99999,-95000);
		// The sprites are raised 0.9 and the object lowered 0.9, so the pivot sits at the base and
		// the tuft bends and scales from its foot.
		scon.SetSpritePositions(new Vector2(0,0.9f));
		transform.position = new Vector3(transform.position.x,transform.position.y-0.9f);
		scon.SetScale(0,0);
		scon.SetScaleTarget(0,0);
	}
	
	// Update is called once per frame
	void Update () {
		scon.SetColors(COLBOT.GENCOLOR(0.1f + navigation.gcbase,navigation.gcsaturation,navigation.gcexposure));

		float sx = 1;
		float sy = 1;
		if(bs.SLIDE < 7)
		{
			sx = 0;
			sy = 0;
		}
		if(bs.SLIDE > 10)
		{
			wobble *= 0.95f;
			sine += Time.deltaTime;
			scon.SetRotationTarget(Mathf.PI/2 + 0.075f*wobble*Mathf.Sin(sine*10));
			sx = 1 + Mathf.Sin(sine*9.2455f)*0.25f*wobble;
			sy = 1 + Mathf.Cos(sine*8.5125f)*0.25f*wobble;
		}
		scon.SetScaleTarget(sx,sy);
	}
	void OnTriggerStay2D(Collider2D c)
	{
		if(c.name == "guy")
		{
			guy g = c.gameObject.GetComponent<guy>();
			if(Mathf.Abs(g.vel.x) > 0.05f)
			{
				// At a vel.x of 1, each physics step adds 0.25, clamped to ±2. Update then takes
				// 5% off the wobble each frame.
				wobble += g.vel.x*0.25f;
				float wobblemax = 2;
				if(wobble > wobblemax)
					wobble = wobblemax;
				if(wobble < -wobblemax)
					wobble = -wobblemax;

			}
		}
	}
}
