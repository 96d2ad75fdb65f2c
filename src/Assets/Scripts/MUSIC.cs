/*
 * Keeps one music player alive across scene loads: the first instance persists and starts playing,
 * and later ones destroy themselves. Volume climbs back to 1 at one unit per second until
 * SetVolume fixes it, and each scene load resumes from the time recorded in the last Update.
 */
using UnityEngine;

public class MUSIC : MonoBehaviour {

	static MUSIC instance;
	public static MUSIC Instance{
		get{return instance;}
	}
	
	public static AudioSource audiosource;
	
	static float currentMusicTime;
	
	static float volume = 1;
	
	void Awake () {
		volumeisset = false;
		
		// Checked before DontDestroyOnLoad, so a duplicate from a reloaded scene never replaces
		// the playing one.
		if(instance != null && instance != this){
			Destroy(this.gameObject);
			return;
		}else{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
		Play();
	}
	
	void Play(){
		if(audiosource == null){
			audiosource = GetComponent<AudioSource>();
		}
		audiosource.Play();
	}
	static bool volumeisset;
	
	void Update () {
		currentMusicTime = audiosource.time;
		audiosource.volume = volume;
		if(!volumeisset){
			if(volume < 1){
				volume += Time.deltaTime;
			}else{
				volume = 1;
			}
		}
	}
	
	void OnLevelWasLoaded(int level){
		audiosource.time = currentMusicTime;
		print("onlevelwasloaded");
	}
	
	public static void SetVolume(float vol){
		volume = vol;
		volumeisset = true;
	}
}
