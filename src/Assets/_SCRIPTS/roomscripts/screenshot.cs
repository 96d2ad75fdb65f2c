/*
 * Grows the object toward scale while the current slide equals slide, or after it if keeponscreen
 * is set, and shrinks it toward zero otherwise.
 */
using UnityEngine;

public class screenshot : MonoBehaviour {
	
	private basescript bs;
	public int slide = 1;
	private Vector2 sc = Vector2.zero;
	public float scale = 1;
	public bool keeponscreen = false;
	
	
	// Use this for initialization
	void Start () {
		bs = GetComponent<basescript>();
		sc = Vector2.zero;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (bs.SLIDE == slide || (keeponscreen && bs.SLIDE > slide)){
			// Each frame closes 20% of the remaining gap, so the easing speed depends on frame
			// rate.
			sc = Vector2.Lerp(sc,new Vector2(scale,scale),0.2f);
		} else {
			sc = Vector2.Lerp(sc,new Vector2(0,0),0.2f);
		}
		transform.localScale = sc;
	}
}
