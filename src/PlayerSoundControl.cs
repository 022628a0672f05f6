/*
 * Plays the pet's sound clips by passing each one to PlayerAniController.PlayAudio. The state
 * sounds and the head-click sound first set the repeat state machine to PlayAction. The movement,
 * bounce and Action2 sounds play without touching it. HeadSound picks its clip by pet type. For
 * Bird and Parrot it plays nothing itself and instead raises TouchSoundCall with code 1 for a
 * subscriber to handle.
 */
using UnityEngine;
using System;

public class PlayerSoundControl : MonoBehaviour {
    public PlayerAniController PlayerControl;

    [Header("StateSound__________")]
    public AudioClip SlipAudio;

    public AudioClip UnHappyAudio;

    public AudioClip HungryAudio;

    public AudioClip SleepyAudio;

    public AudioClip EatAudio;

    [Header("HeadSound__________")]
    public AudioClip ClickHeadAudio;

    public AudioClip HeadAudio1;

    public AudioClip HeadAudio2;

    public AudioClip HeadStarAudio;

    [Header("ActionSound__________")]
    public AudioClip Action2Audio;

    public AudioClip MoveAudio;

    public AudioClip MoveEndAudio;

    public AudioClip BounceAudio;
    public Transform MoveTarget;

    public delegate void EventHandler(object sender, int name);
    public event EventHandler TouchSoundCall;

    void Start()
    {
        // Falls back to a PlayerAniController on the same GameObject when none is assigned. Any
        // method called before Start runs sees null if nothing was assigned.
        if(PlayerControl == null)
        {
            PlayerControl = GetComponent<PlayerAniController>();
        }
    }

    public void SlipSound()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        PlayerControl.PlayAudio(SlipAudio);
    }
    public void UnHappySound()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        PlayerControl.PlayAudio(UnHappyAudio);
    }
    public void HungrySound()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        PlayerControl.PlayAudio(HungryAudio);
    }
    public void SleeppySound()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        PlayerControl.PlayAudio(SleepyAudio);
    }
    public void ClickHeadSound()
    {
        PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        PlayerControl.PlayAudio(ClickHeadAudio,true,true);
    }
    /// <summary>
    /// For the Cat, the happy stat decides: 30 or more plays HeadAudio2 and less plays HeadAudio1,
    /// so the default of 65 gives HeadAudio2. For PuppyAndChick, type 0 plays HeadAudio1 and any
    /// other value plays HeadAudio2. Every other pet plays HeadAudio1 and ignores type. Only the
    /// Cat branch changes the repeat state.
    /// </summary>
    public void HeadSound(int type = 0)
    {
        if (PlayerControl.CurrentPlayerType == PlayerAniController.PlayerType.Cat)
        {
            PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
            bool _happy = PlayerPrefsKey.GetStateHappyData() >= 30;
            if (_happy)
            {
                PlayerControl.PlayAudio(HeadAudio2);
            }
            else
            {
                PlayerControl.PlayAudio(HeadAudio1);
            }
        }
        else if(PlayerControl.CurrentPlayerType == PlayerAniController.PlayerType.Bird || PlayerControl.CurrentPlayerType == PlayerAniController.PlayerType.Parrot)
        {
            // When no handler is attached, the Bird and Parrot branch does nothing.
            if (TouchSoundCall != null)
            {
                TouchSoundCall(this, 1);
            }
        }
        else if(PlayerControl.CurrentPlayerType == PlayerAniController.PlayerType.PuppyAndChick)
        {
            if(type==0)
            {
                PlayerControl.PlayAudio(HeadAudio1);
            }
            else
            {
                PlayerControl.PlayAudio(HeadAudio2);
            }
        }
        else
        {
            PlayerControl.PlayAudio(HeadAudio1);
        }
        
    }
    public void HeadStarSound()
    {
        PlayerControl.PlayAudio(HeadStarAudio);
    }
    public void MoveSound()
    {
        PlayerControl.PlayAudio(MoveAudio,true);
    }
    public void MoveEndSound()
    {
        PlayerControl.PlayAudio(MoveEndAudio,true);
    }
    public void BounceSound()
    {
        PlayerControl.PlayAudio(BounceAudio,false,true);
    }
    public void Action2()
    {
        PlayerControl.PlayAudio(Action2Audio);
    }
    /// <summary>
    /// Returns the world position of MoveTarget, not of this component's own object.
    /// </summary>
    public Vector3 GetPos()
    {
        return MoveTarget.position;
    }
}
