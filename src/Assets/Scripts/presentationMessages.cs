/*
 * Sets the caption text for the current slide whenever basescript reports a change. sw counts up
 * by one after each block, so the nth SetText belongs to slide n, from 0 to 22, and inserting a
 * caption shifts every later one. Other scripts hard-code the same numbers, such as squash from 13
 * in guy and outlines from 16 in basescript, so they have to move together.
 */
using UnityEngine;

public class presentationMessages : MonoBehaviour {
	TEXTOBJECT text;
	basescript bs;
	// Use this for initialization
	void Start () {
		bs = GetComponent<basescript>();
		text = GetComponent<TEXTOBJECT>();
	}
	
	// Update is called once per frame
	void Update () {
		int sw = 0;
		// Rounding keeps float loss out of the text: a saturation that scales to 69.99 still shows
		// 70.
		int satperc = (int)Mathf.Round(navigation.gcsaturation*100);
		if(bs.NEED_UPDATE){
			if(navigation.slide == sw){
				text.SetText("VIDEO GAME!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Forest! WOO!");
			}
			sw++;
			if(navigation.slide == sw){
				// Z/X on slide 2 force a refresh, so this percentage updates with each press.
				text.SetText("COLORS!? ("+satperc+"% saturation)");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Add some variation!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Woah, advanced techniques yo!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("IT'S ALIIIIIVE!!!!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("I almost forgot to add clouds, lol");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Let's put some grass on the ground as well?");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Oh, and a moon! Teehee! :3");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Okay really? Stars aren't supposed to move...");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("pos = vec2( sin(time), cos(time) );");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Haha, stop pushing the trees, you doof!");
			}
			sw++;
			
			if(navigation.slide == sw){
				text.SetText("rot = sin(time) * wiggle; \nwiggle * 0.95;");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Stretch that body!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("scale = vec2( x, y );\nx & y lerp towards 1");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("x = lerp( x, 1, 0.1 );\ny = lerp( y, 1, 0.1 );");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("So uh.. add some outlines maybe..");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Draw the same sprite with a different \ncolor a bunch of times!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Alright... what more?");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Maybe some SCREENSHAKE!?");
			}
			sw++;
			if(navigation.slide == sw){
				
				text.SetText("Naaaaah, maybe not for this game...:)");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("Thank you for watching!");
			}
			sw++;
			if(navigation.slide == sw){
				text.SetText("@pellevex\ncontact@pellevex.example");
			}
			sw++;
			// Caps the slide at the last caption; slide 23 matches no block, so the slide-22 text
			// stays.
			if(navigation.slide > 21){
				navigation.slide = 22;
			}
		}		
	}
}
