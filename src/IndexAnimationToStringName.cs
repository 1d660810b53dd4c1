/*
 * A PlayMaker action that, on entering its state, walks the target's Animation component and
 * writes the name of the state at position animIndex into the animationNames string variable.
 * Every path ends with Finish, so the action completes within OnEnter.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.Animation)]
    [Tooltip("Plays an Animation using crossfade queue option on a Game Object. You can add index animation clips to the object in the Unity editor, or with the Add Animation Clip action.")]
    public class IndexAnimationToStringName : FsmStateAction
    {
        [Tooltip("Game Object to play the animation on.")]
        [RequiredField]
        [CheckForComponent(typeof(UnityEngine.Animation))]
        public FsmOwnerDefault gameObject;

        [Tooltip("Index of the animation to play.")]
        [UIHint(UIHint.Animation)]
        public FsmInt animIndex;

        [UIHint(UIHint.Variable)]
        [Tooltip("Name of the animation to play.")]
        [RequiredField]
        public FsmString animationNames;

        public override void Reset()
        {
            gameObject = null;
            animIndex = 0;
            animationNames = null;
        }

        public override void OnEnter()
        {
            DoIndexAnimationToStringName();
        }

        private void DoIndexAnimationToStringName()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            if (go == null)
            {
                Finish();
                return;
            }
            // Without an Animation component the action warns and finishes, leaving animationNames
            // unchanged.
            if (go.animation==null)
            {
                LogWarning("Missing animation component!");
                Finish();
                return;
            }

            int i = 0;
            // States are counted in enumeration order, so an animIndex of 2 stores the third
            // state's name; a negative index, or one at or beyond the state count, never matches.
            foreach (AnimationState animationState in go.animation)
            {
                if (i == animIndex.Value)						//i加到animIndx
                {
                    animationNames.Value = animationState.name;
                    Finish();
                    return;
                }
                i++;
            }


            // Reached only when no state matched the index; the variable keeps its previous value.
            LogWarning("Missing animName!");
            Finish();
            return;
        }
    }
}
