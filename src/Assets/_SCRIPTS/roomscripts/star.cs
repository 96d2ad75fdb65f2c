/*
 * Steps a star through the slides. Before slide 3 it is transparent and reset to its start
 * position, at 3 it gets a colour and a random scale, from 5 it animates, and from 9 it drifts
 * around its start point.
 */
using UnityEngine;

public class star : MonoBehaviour {
	
	private basescript bs;
	private SCON scon;
	private float sine;
	private float posoffmag;
	private Vector2 pos;
	private Vector2 offset;
	
	// Use this for initialization
	void Start () {
		
		
		// Drawing is handed to the SCON child set up below, so the object's own renderer is
		// removed.
		Destroy(GetComponent<SpriteRenderer>());
		
		scon = GetComponentInChildren<SCON>();
		scon.SetupScon("sprites",-1000,0,4,1,1);
		scon.AddAnimation("animated",35,4,true);
		scon.AddAnimation("still",35,1,true);
		
		
		bs = GetComponent<basescript>();
		pos = transform.position;
		
		
		// A random starting phase keeps the stars from drifting in step.
		sine = Random.Range(-9000,-8500);
		bs.wantoutlines = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (bs.NEED_UPDATE){
			if (bs.SLIDE < 3){
				scon.SetColors(new Color(0,0,0,0),-1);
				transform.position = pos;
				offset = Vector2.zero;
				posoffmag = Random.Range(0.075f,0.3f);
			}
			if (bs.SLIDE == 3){
				scon.SetColors(COLBOT.GENCOLOR(0,0,navigation.gcexposure,1),-1);
				var sc = Random.Range(0.5f,1);
				scon.SetScaleTarget(sc,sc,-1);
			}
			if (bs.SLIDE >= 5){
				scon.LoadAnimation("animated",true);
			} else {
				scon.LoadAnimation("still",true);
			}
			
		}
		if (bs.SLIDE >= 9){
			sine+=Time.deltaTime;
			// The two unrelated sine and cosine rates make a wandering path. The offset eases
			// toward it and is scaled by posoffmag, picked from 0.075 to 0.3 before slide 3.
			offset = Vector2.Lerp(offset,new Vector2(Mathf.Sin(sine * 0.251231f),Mathf.Cos(sine * 0.51235f)),0.1f);
			transform.position = pos + offset * posoffmag;
		}
	}
}
