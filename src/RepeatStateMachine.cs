/*
 * Holds one animal state, which is Idle until a state sound sets PlayAction.
 */
using System;

[Serializable]
public class RepeatStateMachine
{
    public enum AnimalsStates
    {
        Idle,
        PlayAction
    }

    public AnimalsStates currentState = AnimalsStates.Idle;
}
