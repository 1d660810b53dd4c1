/*
 * PlayMaker action that adds intRegen to intVariable and decrements numBuff, on state entry and,
 * with everyFrame, every update, until numBuff reaches zero.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory((ActionCategory)27)]
    [Tooltip("buff HP MP.")]
    public class BuffHpMp : FsmStateAction
    {
        [RequiredField]
        [UIHint(UIHint.Variable)]
        public FsmInt intVariable;
		public FsmInt intRegen;
		public FsmInt numBuff;
        [Tooltip("Repeat every frame. Useful if the Integer variable is changing.")]
        public bool everyFrame;
        
        public override void Reset()
        {
            // Null fields make DoBuffHpMp do nothing until they are assigned.
            intVariable = null;
            intRegen = null;
            numBuff=null;
            everyFrame = false;
        }

        public override void OnEnter()
        {
            DoBuffHpMp();
            
            // Without everyFrame, only one application happens.
            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            DoBuffHpMp();
        }

        private void DoBuffHpMp()
        {
			// Example: numBuff 2, intRegen 5, intVariable 10 gives 15, then 20, then stops.
			if (numBuff != null&&numBuff.Value>0 && intVariable != null && intRegen != null)
            {
                intVariable.Value = intRegen.Value + intVariable.Value;
				numBuff.Value=numBuff.Value-1;
            }
        }
    }
}
