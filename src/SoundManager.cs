/*
 * Makes three audio sources and loads every clip from Resources when it wakes, replacing anything
 * set on its public fields. Two of the sources carry loops, the background music on one and the
 * running-out-of-time warning on the other, so both can sound at once; each is started through
 * PlayLoop and ended by its own Stop method. Every other sound is a one-shot on the third source,
 * so short effects can overlap without cutting a loop. The item and extra clips come from
 * Singleton<GameManager>, whose first access creates the GameManager and fills its id
 * dictionaries.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the game's sounds: background music and the running-out-of-time warning as loops, the
/// rest as one-shots.
/// </summary>
public class SoundManager : MonoBehaviour
{
    #region PUBLIC_VARIABLES

    public AudioSource oneShotGameLoopSource;
    public AudioSource inGameLoopSource;
    public AudioSource effectsSource;

    public AudioClip backgroundSound;
    public AudioClip runningOutOfTimeSound;
    public AudioClip buttonClickSound;
    public AudioClip targetDoneSound;
    public AudioClip wrongOptionSound;
    public AudioClip trashSound;
    public AudioClip coinsSound;
    public AudioClip timeoutSound;

    /// <summary>
    /// By item index (id - 1) and extra index (id - 11).
    /// </summary>
    public AudioClip[] itemSounds;
    public AudioClip[] adonsSounds;

    #endregion PUBLIC_VARIABLES

    #region METHOD_REGION

    void Awake()
    {
        oneShotGameLoopSource = gameObject.AddComponent<AudioSource>();
        inGameLoopSource = gameObject.AddComponent<AudioSource>();
        effectsSource = gameObject.AddComponent<AudioSource>();
        backgroundSound = Resources.Load<AudioClip>("Sounds/Background");
        runningOutOfTimeSound = Resources.Load<AudioClip>("Sounds/RunningOutOfTime");
        buttonClickSound = Resources.Load<AudioClip>("Sounds/ButtonClick");
        targetDoneSound = Resources.Load<AudioClip>("Sounds/TargetDone");
        wrongOptionSound = Resources.Load<AudioClip>("Sounds/WrongOption");
        trashSound = Resources.Load<AudioClip>("Sounds/Trash");
        coinsSound = Resources.Load<AudioClip>("Sounds/Coins");
        timeoutSound = Resources.Load<AudioClip>("Sounds/Timeout");
        // One clip per dictionary key, in key order, loaded as "Sounds/Item" plus the id; with the
        // keys "1" to "10" in the order Awake inserted them, itemSounds[4] is Item5, which is why
        // an item's index is its id minus one.
        itemSounds = Singleton<GameManager>.Instance.sandwich_itemsList.Keys.Select(id => Resources.Load<AudioClip>("Sounds/Item" + id)).ToArray();
        adonsSounds = Singleton<GameManager>.Instance.sandwich_adonsList.Keys.Select(id => Resources.Load<AudioClip>("Sounds/Adon" + id)).ToArray();
    }

    public void PlayBackgroundSound()
    {
        PlayLoop(oneShotGameLoopSource, backgroundSound);
    }

    public void StopOneShotGameLoop()
    {
        oneShotGameLoopSource.Stop();
    }

    /// <summary>
    /// Called on every tick of an order's last seconds; keeps one warning loop going.
    /// </summary>
    public void PlayRunningOutofTimeSound()
    {
        PlayLoop(inGameLoopSource, runningOutOfTimeSound);
    }

    public void StopInGameLoop()
    {
        inGameLoopSource.Stop();
    }

    public void PlayButtonClickSound()
    {
        effectsSource.PlayOneShot(buttonClickSound);
    }

    public void PlayItemSound(int index)
    {
        // The index is an array position, not an id: id 5 is index 4, and 10 or more throws
        // IndexOutOfRangeException.
        effectsSource.PlayOneShot(itemSounds[index]);
    }

    public void PlayAdonsSound(int index)
    {
        // Extras count from 0 here, so extra "13" is index 2; 4 or more throws.
        effectsSource.PlayOneShot(adonsSounds[index]);
    }

    public void PlayTargetDoneSound()
    {
        effectsSource.PlayOneShot(targetDoneSound);
    }

    public void PlayWrongOptionSound()
    {
        effectsSource.PlayOneShot(wrongOptionSound);
    }

    public void PlayTrashSound()
    {
        effectsSource.PlayOneShot(trashSound);
    }

    public void PlayCoinsSound()
    {
        effectsSource.PlayOneShot(coinsSound);
    }

    public void PlayTimeoutSound()
    {
        effectsSource.PlayOneShot(timeoutSound);
    }

    void PlayLoop(AudioSource source, AudioClip clip)
    {
        // A source that is already playing keeps its clip, so repeated calls, such as one per
        // warning tick, neither restart the loop nor swap its clip; a different clip on the same
        // busy source is ignored until its Stop is called.
        if (!source.isPlaying)
        {
            source.clip = clip;
            source.loop = true;
            source.Play();
        }
    }

    #endregion METHOD_REGION
}
