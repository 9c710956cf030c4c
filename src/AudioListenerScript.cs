/*
 * Owns the game's sounds. Awake adds one AudioSource per clip to this object and keeps each in a
 * private field. Other scripts then request sounds by integer code through playMusic, or through
 * two direct helpers for the button click and the run sound. Because the sources are built in
 * Awake, callers that look this component up in their own Start can play sounds at once. Playback
 * is skipped while StaticVariables.soundsEnabled is false, except for stopping the looping run
 * sound and the background music.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioListenerScript : MonoBehaviour {
	
	
	
	//List of all the sounds play
	
	public AudioClip HowlingClip;
	public AudioClip DeathClip;
	public AudioClip bgMusic;
	public AudioClip tigerAttackClip;
	public AudioClip CrocodileAttackClip;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;

	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip crashClip;
	public AudioClip ElephantClip;
	public AudioClip zebraClip;
	public AudioClip wolfClip;
	public AudioClip horseClip;
	public AudioClip elephentRoar;
	
	private AudioSource HowlingSource;
	private AudioSource DeathSource;
	private AudioSource bgMusicAudioSource;
	private AudioSource tigerAttackSource;
	private AudioSource CrocodileAttackSource;
	private AudioSource LevelCompleteSource;
	private AudioSource LevelFailSource;
	private AudioSource eatingSource;
	private AudioSource buttonClickSource;
	private AudioSource tigerDeathSource ;
	private AudioSource smallAttackSource;

	private AudioSource runSource ;
	private AudioSource crashSource ;
	private AudioSource waterSplashSource ;
	private AudioSource ElephantSource ;
	private AudioSource zebraSource ;
	private AudioSource horseSource ;
	private AudioSource wolfSource ;
	private AudioSource elephentroarSource;
	// Lion 
	public AudioClip runningSound;
	private AudioSource runningLion;
	void Start () {
		// Time.timeScale is global and survives scene loads, so this clears any pause or slow
		// motion left over from a previous scene.
		Time.timeScale = 1;
	}
	
	
	/// <summary>
	/// Each call adds another AudioSource component, so every call adds a new source to the object.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol){
		AudioSource newAudio = gameObject.AddComponent<AudioSource> ();
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
		
	}
	//initialize all the variables
	void Awake(){
		// Only bgMusic and runningSound are set to loop; every other clip plays once per Play
		// call.
		bgMusicAudioSource = getAudioSource (bgMusic, true, true, 0.5f);
		tigerAttackSource =  getAudioSource (tigerAttackClip, false, false, 1.0f);
		CrocodileAttackSource = getAudioSource (CrocodileAttackClip, false, false, 3.0f);
		LevelCompleteSource = getAudioSource (LevelCompleteClip, false, false, 1.0f);
		LevelFailSource = getAudioSource (LevelFailClip, false, false, 1.0f);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip, false, false, 1.0f);
		smallAttackSource = getAudioSource (smallAttackClip, false, false, 1.0f);
		crashSource = getAudioSource (crashClip, false, false, 1.0f);
		runSource = getAudioSource (runClip, false, false, 0.1f); 
		waterSplashSource = getAudioSource (waterSplashClip, false, false, 1.0f); 
		HowlingSource = getAudioSource (HowlingClip, false, false, 1.0f); 
		ElephantSource = getAudioSource (ElephantClip, false, false, 1.0f); 
		zebraSource = getAudioSource (zebraClip, false, false, 1.0f); 
		horseSource = getAudioSource (horseClip, false, false, 1.0f); 
		wolfSource = getAudioSource (wolfClip, false, false, 1.0f); 
		DeathSource = getAudioSource (DeathClip, false, false, 1.0f); 
		elephentroarSource = getAudioSource (elephentRoar, false, false, 1.0f); 
		buttonClickSource = getAudioSource (buttonClick, false, false, 1.0f);
		//for runnig Lion
		runningLion = getAudioSource(runningSound,true, false, 1.0f);
	}
	
	public void playMusic(int code)
	{
		// Code -100 is handled before the sound switch, whatever soundsEnabled is; it zeroes
		// volume and loop, so a later code 100 has to restore both.
		if(code == -100) {//stop lion running sound
			runningLion.volume = 0;
			runningLion.loop = false;
			runningLion.Stop();
		}
		if (StaticVariables.soundsEnabled) {
			// For codes 0, 1, 3 and 4, a clip that is already playing is left alone, so repeated
			// requests during it are ignored.
			if (code == 0 && !tigerAttackSource.isPlaying) {
				
				tigerAttackSource.Play ();
			} else if (code == 1 && !CrocodileAttackSource.isPlaying) {
				CrocodileAttackSource.Play ();
			} else if (code == 3 && !LevelCompleteSource.isPlaying) {
				
				LevelCompleteSource.Play ();
			} else if (code == 4 && !LevelFailSource.isPlaying) {
				LevelFailSource.Play ();
			} else if (code == 2) {
				
				// Codes 2, -1, 111, 121, 131, 141 and 500 to 502 call Play without an isPlaying
				// check, and Play on a playing source restarts it from the beginning.
				eatingSource.Play ();
			} else if (code == -1) {
				
				bgMusicAudioSource.Play ();
			} else if (code == 111) {
				
				// Code 111 uses the same source as code 0 but restarts it. Codes 131 and 501 both
				// play the wolf source, and 141 and 502 both play the horse source.
				tigerAttackSource.Play ();
			} else if (code == 121) {
				
				elephentroarSource.Play ();
			} else if (code == 131) {
				wolfSource.Play ();
			} else if (code == 141) {
				horseSource.Play ();
			} else if (code == 500) {
				zebraSource.Play();	
			} else if (code == 501) {
				wolfSource.Play();	
			} else if (code == 502) {
				horseSource.Play();	
			}  else if (code == 5) {
				// Codes 5, 6, 7, 8, 9, 11, 12 and 13 play only when their source is idle; any code
				// that matches no branch does nothing.
				if(!tigerDeathSource.isPlaying){
					tigerDeathSource.Play ();
				}
			}  else if (code == 6) {
				if(!smallAttackSource.isPlaying){
					smallAttackSource.Play ();
				}
			}  else if (code == 7) {
				if(!runSource.isPlaying){
					runSource.Play ();
				}			
			}   else if (code == 8) {
				if(!waterSplashSource.isPlaying){
					waterSplashSource.Play();
				}
			}   else if (code == 9) {
				if(!crashSource.isPlaying){
					crashSource.Play();
				}
			}   else if (code == 11) {
				if(!HowlingSource.isPlaying){
					HowlingSource.Play();
				}
			}   else if (code == 12) {
				if(!DeathSource.isPlaying){
					DeathSource.Play();
				}
			}   else if (code == 13) {
				if(!ElephantSource.isPlaying){
					ElephantSource.Play();
				}
			} else if (code == 100) {
				// Volume and loop are set again because code -100 zeroes them.
				if(!runningLion.isPlaying){
					runningLion.volume = 1.0f;
					runningLion.loop = true;
					runningLion.Play();
				}
				
			}
		} else {
			// -2 is checked only in this branch, so it stops the background music only while
			// soundsEnabled is false.
			if (code == -2) {
				print ("stop bg music");
				bgMusicAudioSource.Stop ();
			}
		}
		
	}

	public void playButtonClickSound()
	{
		if (StaticVariables.soundsEnabled) {
			buttonClickSource.Play();
		}	
	}

	public void stopWalkingSound()
	{  
		// Stops the code 7 source without checking soundsEnabled.
		runSource.Stop ();
	}

	
}
