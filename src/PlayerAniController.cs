using UnityEngine;

public class PlayerAniController : MonoBehaviour {
    public enum PlayerType
    {
        Calf,
        Cat,
        Chick,
        Puppy,
        Dragon,
        HuskyDog,
        Monkey,
        Mouse,
        Pig,
        Pony,
        Rabbit,
        Sheep,
        Snake,
        Tiger,
        Dinosaur,
        Bird,
        Parrot,
        Dog,
        PuppyAndChick,
        Basset,
        Unicorn
    }

    public PlayerType CurrentPlayerType;
    public RepeatStateMachine repeatSet = new RepeatStateMachine();

    private AudioSource playerAudio;

    void Awake()
    {
        CurrentPlayerType = PlayerPrefsKey.GetPlayerType();
        playerAudio = GetComponent<AudioSource>();
    }

    public void PlayAudio(AudioClip clip, bool isInterrupt = false, bool isOneShot = false)
    {
        // By default a clip waits for nothing to be playing. An interrupt stops the current clip
        // first, and a one-shot plays over it without replacing it.
        if (isInterrupt)
        {
            playerAudio.Stop();
        }
        if (isOneShot)
        {
            playerAudio.PlayOneShot(clip);
        }
        else if (!playerAudio.isPlaying)
        {
            playerAudio.clip = clip;
            playerAudio.Play();
        }
    }
}
