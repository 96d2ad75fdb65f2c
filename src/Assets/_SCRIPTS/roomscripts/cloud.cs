/*
 * A background cloud that is held at zero scale before slide 6, grows in from slide 6 and takes
 * its color on slide 6. It drifts right at 0.5 units per second and jumps back to x = 4 after
 * passing x = 16.
 */
using UnityEngine;

public class cloud : MonoBehaviour {

	basescript bs;
	SCON scon;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("longsprites",-900,0,4,1,1);
		scon.AddAnimation("animated",0,4);
		bs = GetComponent<basescript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(bs.NEED_UPDATE)
		{
			if(bs.SLIDE < 6)
			{
				scon.LoadAnimation("still");
				scon.SetScaleTarget(0,0);
			}
			else
			{
				scon.SetScaleTarget(1,1);
			}
			if(bs.SLIDE == 6)
				scon.SetColors(COLBOT.GENCOLOR(0.7f + navigation.gcbase,0.1f*navigation.gcsaturation,0.8f*navigation.gcexposure));
		}
		Vector2 pos = transform.position;
		pos += new Vector2(0.5f,0)*Time.deltaTime;
		if(pos.x > 16)
			pos.x = 4;
		transform.position = pos;
	}
}
