/*
 * Keeps the current slide and the slide-2 color settings in statics that the other scripts read.
 * Space, Backspace and Escape move the slide, and F1 and F2 load scenes. On slide 2, Z/X and C/V
 * step saturation and exposure by 0.1 within 0..1. Any change, or a forced one, flags every
 * basescript.
 */
using UnityEngine;

public class navigation : MonoBehaviour {
	public static int slide;
	public static float gcsaturation;
	public static float gcbase;
	public static float gcexposure;
	
	void Awake () {
		slide = 0;
		gcbase = 0;
		gcexposure = 1;
		gcsaturation = 1;
	}
	// Update is called once per frame
	void Update () {
		
		int preslide = slide;
		
		if(Input.GetKeyDown(KeyCode.F1)){
			Application.LoadLevel ("firstslide");
		}
		if(Input.GetKeyDown(KeyCode.F2)){
			Application.LoadLevel ("level1");
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			slide += 1;
		}
		if(Input.GetKeyDown(KeyCode.Return)){
			// preslide -1 forces a refresh even when the slide is unchanged, since the slide is
			// never negative.
			preslide = -1;
		}							
		if(Input.GetKeyDown(KeyCode.Backspace)){
			slide -= 1;
		}						
		if(Input.GetKeyDown(KeyCode.Escape)){
			slide = 0;preslide = -1;
		}						
		
		if(slide == 2){
			if(Input.GetKeyDown("z")){
				gcsaturation -= 0.1f;preslide = -1;
			}
			if(Input.GetKeyDown("x")){
				gcsaturation += 0.1f;preslide = -1;
			}

			if(Input.GetKeyDown("c")){
				gcexposure -= 0.1f;preslide = -1;
			}
			if(Input.GetKeyDown("v")){
				gcexposure += 0.1f;preslide = -1;
			}
			if(gcexposure > 1){gcexposure = 1;}
			if(gcexposure < 0){gcexposure = 0;}
			if(gcsaturation > 1){gcsaturation = 1;}
			if(gcsaturation < 0){gcsaturation = 0;}
		}
		
		// Clamped before comparing, so Backspace on slide 0 triggers no refresh.
		if(slide < 0){slide = 0;}
		if(slide != preslide){
			basescript[] bs = FindObjectsOfType<basescript>();
			foreach(var b in bs){
				b.SomethingChanged();
			}
		}
	}
}
