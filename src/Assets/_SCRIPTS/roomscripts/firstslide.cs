/*
 * Sets the talk's text for each slide when basescript reports an update. A counter i is compared
 * with navigation.slide, so slides 0 to 18 each set one line and slide 19 loads the scene level1.
 */
using UnityEngine;


public class firstslide : MonoBehaviour {

	TEXTOBJECT text;
	basescript bs;
	void Start () {
		bs = GetComponent<basescript>();
		text = GetComponent<TEXTOBJECT>();
	}
	
	// Update is called once per frame
	void Update () {
		// i restarts at 0 every frame, so inserting or removing a block shifts the slide number of
		// every block after it.
		int i = 0;
		if(bs.NEED_UPDATE)
		{
			// SetText restarts the TEXTOBJECT typewriter from an empty string.
			if(navigation.slide == i)
				text.SetText("(or... \"How to Make Cool Art with No Talent\")");
			i ++;
			if(navigation.slide == i)
				text.SetText("I'm Kestrel!");
			i ++;
			if(navigation.slide == i)
				text.SetText("Consistency\nWhat's wiggle?\nVideo game/Adding graphics\nScripting cheats!");
			i ++;
			if(navigation.slide == i)
				text.SetText("I'm making a game called PLANETER and it \n looks like this:");
			i ++;
			if(navigation.slide == i)
				text.SetText("PLANETER\n(work in progress)");
			i ++;
			if(navigation.slide == i)
				text.SetText("I made 'hets', that looks like this:");
			i ++;
			if(navigation.slide == i)
				text.SetText("hets");
			i ++;
			if(navigation.slide == i)
				text.SetText("\"It's an art style.\"");
			i ++;
			if(navigation.slide == i)
				text.SetText("I make a lot of jam games, and so\nI usually don't have time to animate very well.");
			i ++;
			if(navigation.slide == i)
				text.SetText("Like, just look at this \"animation\"! Horrible");
			i ++;
			if(navigation.slide == i)
				text.SetText("Haha, or this runcycle!");
			i ++;
			if(navigation.slide == i)
				text.SetText("Or like, this tree! Ewww!!");
			i ++;
			if(navigation.slide == i)
				text.SetText("ROCKET SCIENCE TIME!");
			i ++;
			if(navigation.slide == i)
				text.SetText("Anyways, there's kind of a point to it\nthis square looks kinda out of place...");
			i ++;
			if(navigation.slide == i)
				text.SetText("This one looks more consistent.");
			i ++;
			if(navigation.slide == i)
				text.SetText("Same thing if we choose to add some objects \nwith a lot more detail like this");
			i ++;
			if(navigation.slide == i)
				text.SetText("Consistency.");
			i ++;
			if(navigation.slide == i)
				text.SetText("Consistencyyyyyyyyyy!");
			i ++;
			if(navigation.slide == i)
				text.SetText("Alright, whatever, lets make a game!");
			i ++;
			// Reached at slide 19, one past the last text entry.
			if(navigation.slide == i)
				Application.LoadLevel("level1");
		}
	}
}
