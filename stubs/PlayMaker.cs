// Stand-in for PlayMaker (HutongGames.PlayMaker), the state machine host that runs the actions: not
// PlayMaker itself, only what the actions in src/ and the example call.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory { Animation, Math, StringArray }

    public enum UIHint { Animation, Variable }

    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }

    public class RequiredFieldAttribute : Attribute { }

    public class UIHintAttribute : Attribute
    {
        public UIHintAttribute(UIHint hint) { }
    }

    public class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }

    public class FsmInt
    {
        public int Value { get; set; }

        public static implicit operator FsmInt(int value)
        {
            return new FsmInt { Value = value };
        }
    }

    public class FsmFloat
    {
        public float Value { get; set; }
    }

    public class FsmString
    {
        public string Value { get; set; }
    }

    public class FsmEvent
    {
        public FsmEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public static bool IsNullOrEmpty(FsmEvent fsmEvent)
        {
            return fsmEvent == null || string.IsNullOrEmpty(fsmEvent.Name);
        }
    }

    public class FsmOwnerDefault { }

    public class Fsm
    {
        // The game object that owns this state machine.
        public GameObject GameObject { get; set; }

        // The last event sent, for the host to read.
        public FsmEvent LastEvent { get; set; }

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            return ownerDefault == null ? null : GameObject;
        }

        // A null event sends nothing.
        public void Event(FsmEvent fsmEvent)
        {
            if (fsmEvent != null)
            {
                LastEvent = fsmEvent;
            }
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; set; }

        // Set by Finish, for the host to read; the host clears it when the state is entered.
        public bool Finished { get; set; }

        public virtual void Reset() { }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public virtual string ErrorCheck()
        {
            return string.Empty;
        }

        public void Finish()
        {
            Finished = true;
        }

        public void LogWarning(string text)
        {
            Console.WriteLine("warning: " + text);
        }
    }
}
