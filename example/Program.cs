// Does Unity's part for the pet scripts: builds the scene, wakes and enables it, runs frames,
// fires the animation events and prints what the scene then shows.
// Arguments: product name (default "Talking Cat"), model object name (default "Pet"), optional "sleep".
using System;
using System.Linq;
using UnityEngine;
using CrazyMinnow.SALSA;

public static class Program
{
    /// <summary>
    /// Only the name and length are set. Length is how long the AudioSource reports isPlaying after
    /// the clip starts, which decides whether a later clip that does not interrupt is dropped.
    /// </summary>
    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    /// <summary>
    /// Advances the clock in 0.1 s frames until seconds is covered: 1 gives ten frames, 0.5 gives
    /// five and 0.3 gives three. Each frame runs the Starts and Invokes that are due.
    /// </summary>
    static void RunFrames(float seconds)
    {
        for (float passed = 0; passed < seconds; passed += 0.1f)
        {
            Time.RunFrame(0.1f);
        }
    }

    public static void Main(string[] args)
    {
        // The pet type is derived from this name, as the tests map "Talking Husky Dog" to
        // HuskyDog. So it is set before anything reads the type.
        Application.productName = args.Length > 0 ? args[0] : "Talking Cat";
        PlayerPrefsKey.PlayerIsSleep = args.Length > 2 && args[2] == "sleep";

        GameObject pet = new GameObject(args.Length > 1 ? args[1] : "Pet");
        // Kept inactive while components are added, since AddComponent on an active object runs
        // Awake and OnEnable at once, before the fields below are wired.
        pet.SetActive(false);
        Animator animator = pet.AddComponent<Animator>();
        SkinnedMeshRenderer eyes = pet.AddComponent<SkinnedMeshRenderer>();
        eyes.materials = new Material[] { new Material { name = "Body" }, new Material { name = "Eye_Open" } };
        pet.AddComponent<AudioSource>();
        RandomEyes3D randomEyes = pet.AddComponent<RandomEyes3D>();
        PlayerAniController controller = pet.AddComponent<PlayerAniController>();
        PlayerSoundControl sound = pet.AddComponent<PlayerSoundControl>();
        sound.MoveTarget = new GameObject("MoveTarget").transform;
        sound.SlipAudio = Clip("Slip", 0.4f);
        sound.HeadAudio1 = Clip("Head1", 0.4f);
        sound.HeadAudio2 = Clip("Head2", 0.4f);
        sound.MoveAudio = Clip("Move", 0.8f);
        sound.MoveEndAudio = Clip("MoveEnd", 0.4f);
        sound.BounceAudio = Clip("Bounce", 0.2f);
        PlayerSleepControl sleep = pet.AddComponent<PlayerSleepControl>();
        sleep.playerAni = animator;
        sleep.EyeRender = eyes;
        sleep.PlayerType = PlayerPrefsKey.GetPlayerType();
        sleep.RandomEyesSet = randomEyes;

        GameObject hud = new GameObject("HUD");
        hud.SetActive(false);
        UILabel coinLabel = hud.AddComponent<UILabel>();
        hud.AddComponent<UIHUD>().CoinLabel = coinLabel;

        // Enabling runs each behaviour's Awake and OnEnable in the order they were added. Start
        // waits for the first frame.
        pet.SetActive(true);
        hud.SetActive(true);
        // A full second covers the Animator's first-frame start-up and, in sleep mode, the Sleep
        // bool, which the tests see only after 0.5 s.
        RunFrames(1f);

        sound.HeadSound();
        RunFrames(0.5f);
        sound.SlipSound();
        RunFrames(0.5f);
        sound.MoveSound();
        RunFrames(0.3f);
        // Move lasts 0.8 s but only 0.3 s have passed. The tests show that MoveEnd replaces a
        // playing clip and that Bounce then plays over it.
        sound.MoveEndSound();
        RunFrames(0.1f);
        sound.BounceSound();
        RunFrames(0.5f);

        Console.WriteLine("Pet type: " + controller.CurrentPlayerType);
        Console.WriteLine("Animator Sleep: " + animator.GetBool("Sleep"));
        Console.WriteLine("Blinking: " + (randomEyes.blink ? "on" : "off"));
        Console.WriteLine("Eye materials: " + string.Join(", ", eyes.materials.Select(material => material ? material.name : "none")));
        // The tests tie these indices to particular models. An index that was never set prints 0.
        Console.WriteLine("Blend shapes 0, 8, 10, 18: " + string.Join(", ", new int[] { 0, 8, 10, 18 }.Select(index => eyes.GetBlendShapeWeight(index))));
        Console.WriteLine("HUD coins: " + coinLabel.text);
        Console.WriteLine("Repeat state: " + controller.repeatSet.currentState);
    }
}
