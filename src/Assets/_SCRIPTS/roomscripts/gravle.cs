/*
 * A gravel piece with outlines turned off. Before slide 3 it loads the still frame and is
 * transparent; on slide 3 it is colored, and on slide 4 it eases to a random uniform scale between
 * 0.5 and 1.
 */
using UnityEngine;

public class gravle : MonoBehaviour {

	basescript bs;
	SCON scon;
	void Start () {
		Destroy(GetComponent<SpriteRenderer>());
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("sprites",10,0,4,1,1);
		scon.AddAnimation("animated",35 + Random.Range(0,4),1);
		scon.AddAnimation("still",35,1);
		bs = GetComponent<basescript>();
		bs.wantoutlines = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(bs.NEED_UPDATE)
		{
			if(bs.SLIDE < 3)
			{
				scon.LoadAnimation("still");
				scon.SetColors(new Color(0,0,0,0));
			}
			if(bs.SLIDE == 3)
			{
				scon.SetColors(COLBOT.GENCOLOR(0.1f + navigation.gcbase,navigation.gcsaturation,0.85f*navigation.gcexposure));
			}
			if(bs.SLIDE == 4)
			{
				float r = Random.Range(0.5f,1f);
				scon.SetScaleTarget(r,r);
			}
		}
	}
}
