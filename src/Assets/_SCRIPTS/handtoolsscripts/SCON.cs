/*
 * Drives a set of child SpriteRenderers that it hands to ANIMHANDLER. SetupScon, called once,
 * creates the renderers, loads the sprites and sets sorting, rotation and scale. After that,
 * Update eases each renderer's local scale toward the scale target, with x mirrored by lookdir. It
 * also eases a direction vector toward the rotation target and turns the object about z to match.
 */
using UnityEngine;

[RequireComponent(typeof(ANIMHANDLER))]
public class SCON : MonoBehaviour {

	SpriteRenderer[] rends;
	ANIMHANDLER anim;
	Vector2 scale;
	Vector2 rotation;
	Vector2 rotationtarget;

	bool initialized;
	float rotz;
	float scaz;
	int sortinglayer;
	int lookdir;

	public Vector2 Scale
	{
		get
		{
			// Once renderers exist, this reports the first renderer's current, still-easing scale
			// rather than the target.
			if(rends != null)
				return rends[0].transform.localScale;
			return scale;
		}
	}
	public Vector2 Rotation
	{
		get{return rotation;}
	}
	public int SortingLayer
	{
		get{return sortinglayer;}
	}
	public int Lookdir
	{
		get{return lookdir;}
	}
	public SpriteRenderer[] Renderers
	{
		get{return rends;}
	}
	public float Exposure
	{
		set{anim.exposure = value;}
		get{return anim.exposure;}
	}
	public Color GetColor(int index)
	{
		if(rends.Length > 0 && rends.Length > index)
			return rends[index].color;

		return Color.white;
	}
	void Awake(){
		anim = GetComponent<ANIMHANDLER>();

		rotation = new Vector2(0,1);
		rotz = scaz = 0.1f;
		lookdir = 1;
	}

	// Update is called once per frame
	void Update () {
		if(initialized)
		{	
			//animate scale
			for(int i = 0; i < rends.Length; i ++)
			{
				Vector3 sc = rends[i].transform.localScale;
				// Each frame closes scaz of the remaining gap, so at the default 0.1 a target of 1
				// from 0 gives 0.1, 0.19, 0.27... A lookdir of -1 negates the x target and mirrors
				// the sprites.
				sc = Vector3.Lerp(sc,new Vector3(scale.x*lookdir,scale.y,1),scaz);
				rends[i].transform.localScale = sc;
			}
			//animate rotation
			rotation = Vector2.Lerp(rotation,rotationtarget,rotz);
			ApplyRotation();
		}
	}
	void ApplyRotation()
	{
		// Turns the vector into degrees: (0,1) gives 180 + 180 = 360, which is upright, and (1,0)
		// gives 180 + 90 = 270. SetRotation(float) turns radians into (cos, sin), so π/2 is
		// upright.
		float ang = 180+Mathf.Atan2(rotation.normalized.x,-rotation.normalized.y)*180/Mathf.PI;
		transform.rotation = Quaternion.Euler(new Vector3(0,0,ang));
	}
	void CreateRenderers(int renderers, int extraoffset)
	{
		// Renderers are built only if ANIMHANDLER has none yet, so a second call leaves rends and
		// initialized untouched. New children start at zero scale.
		if(anim.rends == null || anim.rends.Length == 0)
		{
			for(int i = 0; i < renderers; i ++)
			{
				GameObject g = new GameObject("spriteThing");
				g.AddComponent<SpriteRenderer>();
				g.transform.parent = transform;
				g.transform.position = transform.position;
				g.transform.rotation = transform.rotation;
				g.transform.localScale = new Vector3(0,0,1);
			}
			// GetComponentsInChildren also collects any SpriteRenderer already on this object or
			// its other children.
			rends = GetComponentsInChildren<SpriteRenderer>();
			anim.SetRenderers(rends,extraoffset);
			initialized = true;
		}
	}
	public Color SetColors(Color color, int rendindex = -1)
	{
		if(rends == null)
		{
			print("no rends in setcolors :(");
			return Color.white;
		}
		if(rends.Length > 0)
		{
			for(int i = 0; i < rends.Length; i ++)
			{
				if(rendindex == -1 || rendindex == i)
				{
					rends[i].color = color;
				}
			}
			return color;
		}
		return Color.white;
	}
	/// <summary>
	/// Each selected renderer gets the current base value, then basecolor rises by a random step in
	/// [randrangemin, randrangemax]. From 0.5 with the defaults, renderer 0 gets 0.5 and renderer 1
	/// gets 0.65–0.8. The method returns the first, unshifted color.
	/// </summary>
	public Color SetColors(float basecolor, float sat = 1, float exp = 1, float randrangemax = 0.3f, float randrangemin = 0.15f, float alpha = 1, int specificindex = -1)
	{
		Color c = COLBOT.GENCOLOR(basecolor,sat,exp,alpha);
		for(int i = 0; i < rends.Length; i ++)
		{
			if(specificindex == -1 || specificindex == i)
			{
				SetColors(COLBOT.GENCOLOR(basecolor,sat,exp,alpha),i);
				basecolor += Random.Range(randrangemin,randrangemax);
			}
		}
		return c;
	}

	public void SetRotationTarget(Vector2 rot, float rotationlerpz = 0.2f)
	{
		rotationtarget = rot;
		rotz = rotationlerpz;
	}
	public void SetRotationTarget(float angle, float rotationlerpz = 0.2f)
	{
		// rotz ends as rotationlerpz, overwriting the 0.2 passed on.
		SetRotationTarget (new Vector2(Mathf.Cos(angle),Mathf.Sin(angle)),0.2f);
		rotz = rotationlerpz;
	}
	public void SetRotation(Vector2 rot)
	{
		rotation = rot;
		ApplyRotation();
	}
	public void SetRotation(float angle)
	{
		SetRotation (new Vector2(Mathf.Cos(angle),Mathf.Sin(angle)));
	}

	public void SetScaleTarget(float x, float y, float scalelerpz = -1)
	{
		scale = new Vector2 (x, y);
		// A lerp of zero or less keeps the current rate, which is 0.1 from Awake unless changed.
		if(scalelerpz > 0)
			scaz = scalelerpz;
	}
	public void SetScale(float x, float y, int index = -1)
	{
		if(rends != null)
		{
			for(int i = 0; i < rends.Length; i ++)
			{
				if(index == i || index < 0)
					rends[i].transform.localScale = new Vector3(x,y,1);
			}
		}
	}
	public void SetLookdir(int dir)
	{
		lookdir = dir;
	}
	//set the offset pos of the sprites in the sprite index or all sprites
	public void SetSpritePositions(Vector2 pos, int index = -1)
	{
		for(int i = 0; i < rends.Length; i ++)
		{
			if(index == i || index < 0)
				rends[i].transform.localPosition = pos;
		}
	}
	//set the sorting layers of the sprites (from back to front in an array) with base + (steps * index)
	public void SetSortingLayers(int baselayer, int offsetstep = 1)
	{
		if(rends == null)
			return;
		if(rends.Length > 0)
		{
			sortinglayer = baselayer;
			for(int i = 0; i < rends.Length; i ++)
			{
				// Index 0 is at the back: a base of -100 with step 1 gives -100 and -99, and a
				// step of 0 puts every renderer on one order.
				rends[i].sortingOrder = baselayer + offsetstep*i;
			}
		}
	}
	//only call this at start
	//creates renderers, set the sprites, sorting layers, rotation and scales
	public void SetupScon(string filename, int spritelayer, int layeroffset = 1, int spriteindexoffset = 16, int renderers = 2, float basescale = 0)
	{
		// Renderers must be created first, because sorting and SetScale skip their work while
		// rends is null. Setting both rotation and its target to (0,1), and both scale and its
		// target to basescale, leaves nothing to ease at the start.
		CreateRenderers(renderers,spriteindexoffset);
		anim.LoadSprites(filename);
		SetSortingLayers(spritelayer,layeroffset);
		SetRotation(new Vector2(0,1));
		SetRotationTarget(new Vector2(0,1));
		SetScaleTarget(basescale,basescale);
		SetScale (basescale,basescale);
	}
	//adds animations
	public void AddAnimation(string animname, int startframe, int animlength, bool randstart = true)
	{
		anim.AddAnimation(animname,startframe,animlength,randstart);
	}
	//load an existing animation
	public void LoadAnimation(string name, bool randomstart = true)
	{
		anim.LoadAnimation(name,randomstart);
	}
	public string ANIMNAME{get{return anim.curanim.name;}}
}
