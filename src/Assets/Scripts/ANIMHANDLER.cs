/*
 * Plays frame-by-frame sprite animations on a set of SpriteRenderers. LoadSprites fills one sprite
 * array from Resources, and AddAnimation registers named windows (start index, length) into that
 * array and makes each new one current. LoadAnimation switches between them. Update steps the
 * current animation one frame each time accumulated time passes exposure, then SetCurSprites gives
 * renderer a the sprite at the current index plus a times extrapartoffset. LoadSprites needs to
 * have run before an animation with nonzero length is current, since Update reads sprites.Length.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ANIMHANDLER : MonoBehaviour {

	public SpriteRenderer[] rends;
	
	public Anim curanim;
	List<Anim> anims;
	
	/// <summary>
	/// Stride in the sprite array between one renderer's frames and the next; Awake sets 16 and
	/// SetRenderers replaces it.
	/// </summary>
	int extrapartoffset = 0;
	
	int count;
	int framecount;
	
	Sprite[] sprites;
	float timer = 0;
	public float exposure = 0.07f;
	
	public void SetRenderers(SpriteRenderer[] rends, int extraoffset = 0){
		this.rends = rends;
		extrapartoffset = extraoffset;
	}
	
	//return the index of the sprite in the array
	public int SpriteIndex{
		get{
			return curanim.Frame;
		}
	}
	
	//return length of the current animation
	public int AnimLength{
		get{
			return curanim.length;
		}
	}
	
	//returns true if it's on the last frame of the animation
	public bool OnLastFrame{
		get{
			return curanim.curframe == curanim.length-1;
		}
	}
	
	//returns true if it's looped
	public bool Looped{
		get{
			return curanim.looped;
		}
	}
	
	
	void Awake () {
		curanim = new Anim();
		anims = new List<Anim>();
		exposure = 0.07f;
		timer = 0;
		extrapartoffset = 16;
	}
	
	// Update is called once per frame
	void Update () {
		if(curanim.length > 0 && sprites.Length > 0){
			timer += Time.deltaTime;
				if(timer > exposure){
					
					// Subtracting keeps the leftover time, so frame timing doesn't drift; with
					// exposure 0.07 and timer 0.09 the next frame starts 0.02 in.
					timer -= exposure;
					
					curanim.NextFrame();
					SetCurSprites();
				}
		}
	}
	public class Anim{
		public Anim(){
			Setup("[UNINITIALIZED]", 0, 0);
		}
		
		public Anim(string name, int startframe, int length){
			Setup(name, startframe, length);
		}
		public int curframe;
		public int startframe;
		public int length;
		public string name;
		public bool looped;
		
		public int Frame{
			get{
				return curframe + startframe;
			}
			set{curframe = value;}
		}
		
		public void Setup(string name, int startframe, int length){
			this.name = name;
			this.startframe = startframe;
			this.length = length;
			curframe = 0;
			looped = false;
		}
		public void Start(bool randomstart){
			if(randomstart){
				curframe = UnityEngine.Random.Range(0, length);
			}else{
				curframe = 0;
			}
			
			looped = false;
		}
		public void NextFrame(){
			
			curframe ++;
			// With length 4 the frames run 0,1,2,3,0, and looped turns true at the wrap and stays
			// true until Start.
			if(curframe >= length){
				curframe = 0;
				looped = true;
			}
		}
	}
	
	void SetCurSprites(){
		for(int a = 0; a < rends.Length; a++){
			// With Frame 7 and extrapartoffset 16, renderer 2 reads sprite 39; an index past the
			// array leaves that renderer's sprite unchanged.
			int index = curanim.Frame + (a * extrapartoffset);
			if(index < sprites.Length){
				rends[a].sprite = sprites[index];
			}
		}
	}
	
	public void LoadSprites(string filename){
		sprites = Resources.LoadAll<Sprite>("sprites/"+filename);
		if(sprites == null || sprites.Length == 0){
			print("couldn't load sprites in '" + filename + "'");
		}
	}
	
	
	public void AddAnimation(string animname, int startframe, int animlength, bool randstart = true){
	
		for(int a = 0; a < count; a++){
			if(anims[a].name == animname){
				return;
			}
		}
		if(anims == null){anims = new List<Anim>();}
		anims.Add(new Anim(animname, startframe, animlength));
		count++;
		LoadAnimation(animname, randstart);
		
	}
	
	public void LoadAnimation(string name, bool randomstart = true){
		
		// Asking for the already current name neither restarts nor refreshes, so callers can
		// request the same animation every frame.
		if(curanim.name != name){
			for(int a = 0; a < count; a++){
			if(anims[a].name == name){
				curanim = anims[a];
				
				curanim.Start(randomstart);
			}
		}
		SetCurSprites();
		}
		
	}
	
}
