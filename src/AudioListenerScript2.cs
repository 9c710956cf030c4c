/*
 * Creates one AudioSource per Inspector clip on this GameObject in Awake and plays them by integer
 * code through playMusic. Awake gives each source its loop, play-on-awake and volume settings: the
 * background music loops at half volume, runningLion loops, and the rest play once. playMusic
 * plays only while StaticVariables.soundsEnabled is true, with two exceptions: code -100 stops the
 * running loop in any case, and code -2 stops the background music only while sounds are off. The
 * stop and click helpers give callers direct access to two of the sources.
 */
using UnityEngine;

public class AudioListenerScript2 : MonoBehaviour {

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
    AudioSource HowlingSource;
    AudioSource DeathSource;
    AudioSource bgMusicAudioSource;
    AudioSource tigerAttackSource;
    AudioSource CrocodileAttackSource;
    AudioSource LevelCompleteSource;
    AudioSource LevelFailSource;
    AudioSource buttonClickSource;
    AudioSource eatingSource;
    AudioSource tigerDeathSource;
    AudioSource smallAttackSource;
    AudioSource runSource;
    AudioSource crashSource;
    AudioSource waterSplashSource;
    AudioSource ElephantSource;
    AudioSource zebraSource;
    AudioSource horseSource;
    AudioSource wolfSource;
    AudioSource elephentroarSource;
    public AudioClip runningSound;
    AudioSource runningLion;

    void Start() {
        // Time.timeScale is global, so this brings back normal speed when the scene starts, for
        // example after a pause has set it to 0.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Each call adds a new AudioSource component, so every clip gets its own source and sounds can
    /// overlap.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol) {
        AudioSource newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }

    void Awake() {
        // Awake runs before any Start, so the sources exist before other scripts can call
        // playMusic from their Start.
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
        tigerAttackSource = getAudioSource(tigerAttackClip, false, false, 1);
        CrocodileAttackSource = getAudioSource(CrocodileAttackClip, false, false, 3);
        LevelCompleteSource = getAudioSource(LevelCompleteClip, false, false, 1);
        LevelFailSource = getAudioSource(LevelFailClip, false, false, 1);
        eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
        tigerDeathSource = getAudioSource(tigerDeathClip, false, false, 1);
        smallAttackSource = getAudioSource(smallAttackClip, false, false, 1);
        crashSource = getAudioSource(crashClip, false, false, 1);
        runSource = getAudioSource(runClip, false, false, 0.1f);
        waterSplashSource = getAudioSource(waterSplashClip, false, false, 1);
        HowlingSource = getAudioSource(HowlingClip, false, false, 1);
        ElephantSource = getAudioSource(ElephantClip, false, false, 1);
        zebraSource = getAudioSource(zebraClip, false, false, 1);
        horseSource = getAudioSource(horseClip, false, false, 1);
        wolfSource = getAudioSource(wolfClip, false, false, 1);
        DeathSource = getAudioSource(DeathClip, false, false, 1);
        elephentroarSource = getAudioSource(elephentRoar, false, false, 1);
        buttonClickSource = getAudioSource(buttonClick, false, false, 1);
        // The only loop besides the music. Codes 100 and -100 switch its volume and loop on and
        // off instead of creating a new source.
        runningLion = getAudioSource(runningSound, true, false, 1f);
    }

    /// <summary>
    /// Codes with an isPlaying guard (0, 1, 3 to 9, 11 to 13, 100) ignore a call while their clip
    /// is still sounding. Codes 2, -1, 111, 121, 131, 141 and 500 to 502 restart from the start on
    /// every call. Codes 0 and 111 share the tiger attack source, 131 and 501 the wolf, and 141 and
    /// 502 the horse. Any other code does nothing.
    /// </summary>
    public void playMusic(int code) {
        // Checked before the sound setting, so the run loop stops even with sounds off. Zero
        // volume and no loop also keep it silent until code 100 restores both.
        if (code == -100) {
            runningLion.volume = 0;
            runningLion.loop = false;
            runningLion.Stop();
        }

        // With sounds off, no code below plays anything.
        if (StaticVariables.soundsEnabled) {
            if (code == 0) {
                if (!tigerAttackSource.isPlaying) {
                    tigerAttackSource.Play();
                }
            }

            else if (code == 1) {
                if (!CrocodileAttackSource.isPlaying) {
                    CrocodileAttackSource.Play();
                }
            }
       
            else if (code == 3) {
                if (!LevelCompleteSource.isPlaying) {
                    LevelCompleteSource.Play();
                }
            }
            else if (code == 4) {
                if (!LevelFailSource.isPlaying) {
                    LevelFailSource.Play();
                }
            }
            else if (code == 2) {
                eatingSource.Play();    
            }

            else if (code == -1) {
                bgMusicAudioSource.Play();
            }
            else if (code == 111) {
                tigerAttackSource.Play();
            }

            else if (code == 121) {
                elephentroarSource.Play();
            }

            else if (code == 131) {
                wolfSource.Play();
            }

            else if (code == 141) {
                horseSource.Play();
            }

            else if (code == 500) {
                zebraSource.Play();
            }

            else if (code == 501) {
                wolfSource.Play();
            }

            else if (code == 502) {
                horseSource.Play();
            }

            else if (code == 5) {
                if (!tigerDeathSource.isPlaying) {
                    tigerDeathSource.Play();
                }
            }

            else if (code == 6) {
                if (!smallAttackSource.isPlaying) {
                    smallAttackSource.Play();
                }
            }

            else if (code == 7) {
                if (!runSource.isPlaying) {
                    runSource.Play();
                    
                }
            }

            else if (code == 8) {
                if (!waterSplashSource.isPlaying) {
                    waterSplashSource.Play();
                }
            }

            else if (code == 9) {
                if (!crashSource.isPlaying) {
                    crashSource.Play();
                }
            }

            else if (code == 11) {
                if (!HowlingSource.isPlaying) {
                    HowlingSource.Play();
                }
            }

            else if (code == 12) {
                if (!DeathSource.isPlaying) {
                    DeathSource.Play();
                }
            }

            else if (code == 13) {
                if (!ElephantSource.isPlaying) {
                    ElephantSource.Play();
                }
            }

            else if (code == 100) {
                // Restores the volume and loop that -100 cleared before playing again.
                if (!runningLion.isPlaying) {
                    runningLion.volume = 1;
                    runningLion.loop = true;
                    runningLion.Play();
                }
            }

        }
        else if (code == -2) {
            print("stop bg music");
            bgMusicAudioSource.Stop();        
        }
    }

    /// <summary>
    /// Button clicks have their own method but follow the same sound setting.
    /// </summary>
    public void playButtonClickSound() {
        if (StaticVariables.soundsEnabled) {
            buttonClickSource.Play();
        }
    }

    /// <summary>
    /// Stops the one-shot run source used by code 7, not the runningLion loop, and does so whether
    /// sounds are on or off.
    /// </summary>
    public void stopWalkingSound() {
        runSource.Stop();
    }
}
