/*
 * A moon with two renderers that stays at zero scale before slide 8. On slide 8 it grows in, with
 * renderer 1 given a base value 0.1 higher than renderer 0. From slide 9 it drifts around its
 * start position and rocks slightly about upright.
 */
using UnityEngine;

public class moon : MonoBehaviour {

	basescript bs;
	SCON scon;
	float sine;
	float posoffmag;
	Vector2 pos;
	Vector2 offset;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());

		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("moon",-950,1,4,2,1);
		scon.AddAnimation("animated",0,4);
		bs = GetComponent<basescript>();
		pos = transform.position;
		// A random drift radius of 0.075–0.3 units makes each moon wander a different distance
		// from its start position.
		posoffmag = Random.Range(0.075f,0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		if(bs.NEED_UPDATE)
		{
			if(bs.SLIDE < 8)
			{
				scon.SetScaleTarget(0,0);
			}
			if(bs.SLIDE == 8)
			{
				scon.SetScaleTarget(1,1);
				scon.SetColors(COLBOT.GENCOLOR(0.52f + navigation.gcbase,navigation.gcsaturation,navigation.gcexposure));
				scon.SetColors(COLBOT.GENCOLOR(0.62f + navigation.gcbase,navigation.gcsaturation,navigation.gcexposure),1);
			}
		}
		if(bs.SLIDE >= 9)
		{
			sine += Time.deltaTime;
			offset = Vector2.Lerp(offset,new Vector2(Mathf.Sin(sine*0.251231f),Mathf.Cos(sine*0.512350f)),0.1f);
			transform.position = pos + offset*posoffmag;
			scon.SetRotationTarget(Mathf.PI/2 + Mathf.Sin(sine)*0.1f);
		}
	}
}
