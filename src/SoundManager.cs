/*
 * Other scripts reach this one object through _instance and ask it for sounds and music. Each
 * named sound method passes its clip to playSound, which reads the sound flag and plays the clip
 * once on the shared sound source. Music works separately: changeTrack loads a looping clip,
 * playMusic starts it if the music flag allows, and stopMusic halts it. Both flags are read again
 * on every call, so a changed setting takes effect on the next call without a reload.
 */
using UnityEngine;

/// <summary>
/// Plays every sound and the music, kept across scenes. Sounds play on soundAudioSource only while
/// the sound setting is on; music plays on musicAudioSource only while the music setting is on
/// (both settings are PlayerPrefs flags where 1, the default, means on).
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and kept from then on; LocalizationManager and ServingPlate call
    /// through it.
    /// </summary>
    public static SoundManager _instance;

    [Header("Audio Sources")]
    public AudioSource soundAudioSource;
    public AudioSource musicAudioSource;

    [Header("Music")]
    public AudioClip mainMenuMusic;
    public AudioClip levelSelectionMusic;
    public AudioClip[] gamePlayMusic;

    [Header("Sounds")]
    public AudioClip button;
    public AudioClip popUp;
    public AudioClip popDown;
    public AudioClip coinsAdd;
    public AudioClip coinsCount;
    public AudioClip coinsMoving;
    public AudioClip coinsThrough;
    public AudioClip femaleAngry;
    public AudioClip femaleHappy;
    public AudioClip femaleWaiting;
    public AudioClip maleAngry;
    public AudioClip maleHappy;
    public AudioClip maleWaiting;
    public AudioClip itemRecieve;
    public AudioClip itemTap;
    public AudioClip itemThrow;
    public AudioClip itemUnlock;
    public AudioClip levelButtonAppear;
    public AudioClip levelComplete;
    public AudioClip levelFail;
    public AudioClip loadOrder;
    public AudioClip orderServe;
    public AudioClip placePlate;
    public AudioClip powerUpActive;
    public AudioClip sparckle;
    public AudioClip spinStoped;
    public AudioClip spining;
    public AudioClip upgradeItem;
    public AudioClip wrongPick;

    private void Awake()
    {
        // The scene that made the first one is entered again later; its copy goes away.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            // Destroy takes effect only at the end of the frame, so without this return the copy
            // would still take over _instance below.
            return;
        }
        _instance = this;
        // Keeps the object and both AudioSources alive across scene loads, so music can go on
        // playing through a scene change.
        DontDestroyOnLoad(gameObject);
    }

    private void playSound(AudioClip clip, float volume)
    {
        // A missing key counts as on, so sound plays until the setting is first turned off.
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1)
        {
            // Volume belongs to the source, not the clip, so every call sets it again:
            // buttonSound(1f) after a call with 0.5f plays at full volume.
            soundAudioSource.volume = volume;
            soundAudioSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Each method only pairs its clip with playSound; callers in the document pass 1f.
    /// </summary>
    public void buttonSound(float volume) { playSound(button, volume); }
    public void popUpSound(float volume) { playSound(popUp, volume); }
    public void popDownSound(float volume) { playSound(popDown, volume); }
    public void coinsAddSound(float volume) { playSound(coinsAdd, volume); }
    public void coinsCountSound(float volume) { playSound(coinsCount, volume); }
    public void coinsMovingSound(float volume) { playSound(coinsMoving, volume); }
    public void coinsThroughSound(float volume) { playSound(coinsThrough, volume); }
    public void femaleAngrySound(float volume) { playSound(femaleAngry, volume); }
    public void femaleHappySound(float volume) { playSound(femaleHappy, volume); }
    public void femaleWaitingSound(float volume) { playSound(femaleWaiting, volume); }
    public void maleAngrySound(float volume) { playSound(maleAngry, volume); }
    public void maleHappySound(float volume) { playSound(maleHappy, volume); }
    public void maleWaitingSound(float volume) { playSound(maleWaiting, volume); }
    public void itemRecieveSound(float volume) { playSound(itemRecieve, volume); }
    public void itemTapSound(float volume) { playSound(itemTap, volume); }
    public void itemThrowSound(float volume) { playSound(itemThrow, volume); }
    public void itemUnlockSound(float volume) { playSound(itemUnlock, volume); }
    public void levelButtonAppearSound(float volume) { playSound(levelButtonAppear, volume); }
    public void levelCompleteSound(float volume) { playSound(levelComplete, volume); }
    public void levelFailSound(float volume) { playSound(levelFail, volume); }
    public void loadOrderSound(float volume) { playSound(loadOrder, volume); }
    public void orderServeSound(float volume) { playSound(orderServe, volume); }
    public void placePlateSound(float volume) { playSound(placePlate, volume); }
    public void powerUpActiveSound(float volume) { playSound(powerUpActive, volume); }
    public void sparckleSound(float volume) { playSound(sparckle, volume); }
    public void spinStopedSound(float volume) { playSound(spinStoped, volume); }
    public void spiningSound(float volume) { playSound(spining, volume); }
    public void upgradeItemSound(float volume) { playSound(upgradeItem, volume); }
    public void wrongPickSound(float volume) { playSound(wrongPick, volume); }

    /// <summary>
    /// Makes track the music; it starts at once when music is on, or waits for playMusic.
    /// </summary>
    public void changeTrack(AudioClip track)
    {
        musicAudioSource.clip = track;
        // Looping keeps the track playing until stopMusic or the next changeTrack.
        musicAudioSource.loop = true;
        // When music is off, the clip stays assigned, so a later playMusic starts this track.
        playMusic();
    }

    public void playMusic()
    {
        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1)
        {
            // AudioSource.Play restarts the clip from its beginning if it is already playing.
            musicAudioSource.Play();
        }
    }

    public void stopMusic()
    {
        // Stopping leaves the clip and the music setting as they are, so playMusic can start the
        // same track again.
        musicAudioSource.Stop();
    }
}
