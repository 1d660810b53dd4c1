/*
 * Writes the ratio of a value to its maximum both as a float and as a "value/max" string. This
 * happens once on entering the state, or on every frame while everyFrame is set, in which case the
 * action does not finish on its own.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.StringArray)]
	[Tooltip("Converts an 2 Integer value to a Float value or a String value.")]
	public class ConvertTwoIntToValue : FsmStateAction
	{
	  [RequiredField]
		[Tooltip("The Integer variable to convert to a float.")]
	  [UIHint(UIHint.Variable)]
	  public FsmInt intVariable;

		[RequiredField]
		[Tooltip("The Integer variable to convert to a float.")]
	  [UIHint(UIHint.Variable)]
	  public FsmInt intMax;


		[UIHint(UIHint.Variable)]
		public FsmString storeString;

		[UIHint(UIHint.Variable)]
		public FsmFloat storeFloat;

		[Tooltip("Repeat every frame. Useful if the Integer variable is changing.")]
		public bool everyFrame;

		public override void Reset()
		{
			intVariable = null;
			intMax = null;
			storeString = null;
			storeFloat = null;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			DoConvertTwoIntToValue();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			DoConvertTwoIntToValue();
		}

		void DoConvertTwoIntToValue()
		{	
			// The cast forces floating-point division, so 3 and 4 give 0.75 rather than 0. A zero
			// maximum yields infinity or NaN instead of throwing.
			storeFloat.Value = (float)intVariable.Value / intMax.Value;
			storeString.Value = intVariable.Value +"/"+ intMax.Value;
		}
	}
}
