/*
 * Checks the pet's components working together. Pet builds an inactive object wired like the
 * example program, and each test sets the sleep flag or product name, enables the object, advances
 * the clock with Time.RunFrame and checks the Animator bool, blink switch, blend shapes, eye
 * materials, repeat state or played clips. Enabling runs Awake and OnEnable at once, while Start
 * and Invokes wait for a frame. For that reason the sound tests run one frame before calling sound
 * methods, and they expect one "Pet plays" line per clip that actually sounded.
 */
using CrazyMinnow.SALSA;
using UnityEngine;
using Xunit;

public class ComponentTests : SceneTest
{
    private Animator animator;
    /// <summary>
    /// Kept inactive while the components are added. AddComponent on an active object runs Awake
    /// and OnEnable at once, before the fields below are wired.
    /// </summary>
    private SkinnedMeshRenderer eyes;
    private RandomEyes3D randomEyes;
    private PlayerAniController controller;
    private PlayerSoundControl sound;

    // The pet as the scene holds it, inactive until the test enables it.
    private GameObject Pet(string productName, string model, int eyeSlots = 2)
    {
        // Set first, because PlayerPrefsKey.GetPlayerType below and the controller's Awake both
        // take the pet type from it.
        Application.productName = productName;
        GameObject pet = new GameObject(model);
        pet.SetActive(false);
        animator = pet.AddComponent<Animator>();
        eyes = pet.AddComponent<SkinnedMeshRenderer>();
        // Slots start null, so a slot that no component fills reads as null in EyeMaterial.
        eyes.materials = new Material[eyeSlots];
        pet.AddComponent<AudioSource>();
        randomEyes = pet.AddComponent<RandomEyes3D>();
        controller = pet.AddComponent<PlayerAniController>();
        sound = pet.AddComponent<PlayerSoundControl>();
        PlayerSleepControl sleep = pet.AddComponent<PlayerSleepControl>();
        sleep.playerAni = animator;
        sleep.EyeRender = eyes;
        sleep.PlayerType = PlayerPrefsKey.GetPlayerType();
        sleep.RandomEyesSet = randomEyes;
        return pet;
    }

    /// <summary>
    /// Returns null for an empty slot or a destroyed material, since Object's implicit bool tests
    /// for both.
    /// </summary>
    private static string EyeMaterial(SkinnedMeshRenderer renderer, int slot)
    {
        Material material = renderer.materials[slot];
        return material ? material.name : null;
    }

    [Fact]
    public void SleepingDogClosesItsEyesAndSetsSleepOnceTheAnimatorIsReady()
    {
        PlayerPrefsKey.PlayerIsSleep = true;
        GameObject pet = Pet("Talking Dog", "BullDog");
        pet.SetActive(true);
        Assert.False(randomEyes.blink);
        Assert.Equal(100f, eyes.GetBlendShapeWeight(0));
        // Enabling sets the eyes and blink at once. The Animator initializes only in the first
        // frame, and a SetBool before that is dropped.
        Assert.False(animator.GetBool("Sleep"));

        Time.RunFrame(0.25f);
        Assert.False(animator.GetBool("Sleep"));
        Time.RunFrame(0.25f);
        // Sleep is false after 0.25 s even though the Animator initialized in that frame, and true
        // after 0.5 s, so the bool is set by a timed step.
        Assert.True(animator.GetBool("Sleep"));

        // Waking re-enables the pet; the Animator is ready now and is set at once.
        pet.SetActive(false);
        // Changed while the pet is inactive. Re-enabling sends only OnEnable, because Awake has
        // already run once, so waking is handled on enable.
        PlayerPrefsKey.PlayerIsSleep = false;
        pet.SetActive(true);
        Assert.True(randomEyes.blink);
        Assert.False(animator.GetBool("Sleep"));
        Assert.Equal(0f, eyes.GetBlendShapeWeight(0));
    }

    [Theory]
    [InlineData("Talking Dog", "Sichu", 0)]
    [InlineData("Talking Husky Dog", "Pet", 18)]
    [InlineData("Talking Dog Basset", "Pet", 10)]
    [InlineData("Talking Puppy And Chick", "Puppy", 18)]
    [InlineData("Talking Puppy And Chick", "Chick", 8)]
    public void EachModelClosesItsOwnEyeShape(string productName, string model, int shape)
    {
        PlayerPrefsKey.PlayerIsSleep = true;
        Pet(productName, model).SetActive(true);
        Assert.Equal(100f, eyes.GetBlendShapeWeight(shape));
    }

    [Fact]
    public void DogWithoutAnEyeShapeKeepsItsEyes()
    {
        PlayerPrefsKey.PlayerIsSleep = true;
        Pet("Talking Dog", "Beagle").SetActive(true);
        // Zero here also means never set, since GetBlendShapeWeight gives 0 for an index that has
        // no weight.
        Assert.Equal(0f, eyes.GetBlendShapeWeight(0));
    }

    [Fact]
    public void SleepingBirdSwapsInTheShippedSleepEye()
    {
        PlayerPrefsKey.PlayerIsSleep = true;
        GameObject bird = Pet("Talking Bird", "Pet");
        bird.SetActive(true);
        Assert.False(randomEyes.blink);
        Assert.Equal("Eye_Sleep", EyeMaterial(eyes, 1));
        Assert.Null(EyeMaterial(eyes, 0));

        bird.SetActive(false);
        PlayerPrefsKey.PlayerIsSleep = false;
        bird.SetActive(true);
        Assert.Equal("Eye_1", EyeMaterial(eyes, 1));
    }

    [Fact]
    public void ParrotWithOneSlotWearsTheSavedEyeWhileAwake()
    {
        PlayerPrefs.SetString("PlayerEye", "Eye/Eye_Sleep");
        GameObject parrot = Pet("Talking Parrot", "Pet", 1);
        parrot.SetActive(true);
        // While the pet is awake, the single slot takes the eye named by the PlayerEye pref.
        Assert.Equal("Eye_Sleep", EyeMaterial(eyes, 0));

        PlayerPrefs.SetString("PlayerEye", "Eye/Eye_Missing");
        PlayerPrefsKey.PlayerIsSleep = true;
        parrot.SetActive(false);
        parrot.SetActive(true);
        Assert.Equal("Eye_Sleep", EyeMaterial(eyes, 0));
        parrot.SetActive(false);
        PlayerPrefsKey.PlayerIsSleep = false;
        parrot.SetActive(true);
        // With the saved eye now naming Eye_Missing, waking leaves slot 0 null rather than keeping
        // the sleep eye.
        Assert.Null(EyeMaterial(eyes, 0));
    }

    [Fact]
    public void StateSoundMarksTheActionAndPlays()
    {
        Pet("Talking Cat", "Pet").SetActive(true);
        sound.SlipAudio = Clip("Slip");
        Time.RunFrame(0.1f);
        Assert.Equal(RepeatStateMachine.AnimalsStates.Idle, controller.repeatSet.currentState);

        sound.SlipSound();
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, controller.repeatSet.currentState);
        Assert.Equal("Pet plays Slip\n", Speaker.ToString());
    }

    [Fact]
    public void ClipsWaitInterruptOrLayerAsTheEventAsks()
    {
        Pet("Talking Cat", "Pet").SetActive(true);
        sound.MoveAudio = Clip("Move");
        sound.Action2Audio = Clip("Action2");
        sound.HeadStarAudio = Clip("HeadStar");
        sound.BounceAudio = Clip("Bounce");
        sound.MoveEndAudio = Clip("MoveEnd");
        sound.ClickHeadAudio = Clip("ClickHead");
        AudioSource source = controller.GetComponent<AudioSource>();
        Time.RunFrame(0.1f);

        // Move starts. Action2 and HeadStar wait for nothing to be playing and are dropped. Bounce
        // layers on without replacing the clip. MoveEnd interrupts and becomes the clip, and
        // ClickHead layers over it.
        sound.MoveSound();
        sound.Action2();
        sound.HeadStarSound();
        sound.BounceSound();
        Assert.Equal("Move", source.clip.name);
        sound.MoveEndSound();
        Assert.Equal("MoveEnd", source.clip.name);
        sound.ClickHeadSound();
        Assert.Equal("MoveEnd", source.clip.name);
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, controller.repeatSet.currentState);

        // After 1.5 s every clip has ended, so the same Action2 call now plays.
        Time.RunFrame(1.5f);
        sound.Action2();
        Assert.Equal("Pet plays Move\nPet plays Bounce\nPet plays MoveEnd\nPet plays ClickHead\nPet plays Action2\n", Speaker.ToString());
    }

    [Fact]
    public void HeadSoundDependsOnThePet()
    {
        Pet("Talking Cat", "Pet").SetActive(true);
        Time.RunFrame(0.1f);
        // Zero-length clips end at once, so each call finds the source free.
        sound.HeadAudio1 = Clip("Head1", 0f);
        sound.HeadAudio2 = Clip("Head2", 0f);
        sound.HeadSound();
        PlayerPrefsKey.SetStateHappyData(29f);
        // At the default happy value of 65 the head sound is Head2, and at 29 it is Head1.
        sound.HeadSound();
        Assert.Equal("Pet plays Head2\nPet plays Head1\n", Speaker.ToString());

        int touched = 0;
        sound.TouchSoundCall += (sender, name) => touched = name;
        controller.CurrentPlayerType = PlayerAniController.PlayerType.Parrot;
        // For Parrot the call raises TouchSoundCall with 1 and plays nothing, as the final
        // expected lines show.
        sound.HeadSound();
        Assert.Equal(1, touched);

        controller.CurrentPlayerType = PlayerAniController.PlayerType.PuppyAndChick;
        sound.HeadSound(1);
        sound.HeadSound(0);
        controller.CurrentPlayerType = PlayerAniController.PlayerType.Tiger;
        sound.HeadSound(1);
        // For PuppyAndChick, 1 gives Head2 and 0 gives Head1. Tiger with 1 still gets Head1 while
        // happy is 29.
        Assert.Equal("Pet plays Head2\nPet plays Head1\nPet plays Head2\nPet plays Head1\nPet plays Head1\n", Speaker.ToString());
    }

    [Fact]
    public void SoundControlFindsItsControllerAndTarget()
    {
        GameObject pet = Pet("Talking Cat", "Pet");
        sound.MoveTarget = new GameObject("Target").transform;
        sound.MoveTarget.position = new Vector3(1, 2, 3);
        pet.SetActive(true);
        Time.RunFrame(0.1f);
        Assert.Same(controller, sound.PlayerControl);
        Assert.Equal(new Vector3(1, 2, 3), sound.GetPos());
    }
}
