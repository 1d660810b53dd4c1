/*
 * Steps a counter toward a maximum each time the state is entered. Below the maximum it increments
 * and sends lessThan. At the maximum it sends equal and, if isLoop is set, wraps the counter to
 * zero.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Math)]
	[Tooltip("Sends Events based on the comparison of 2 Integers.")]
	public class IntLoopX : FsmStateAction
	{
		[RequiredField]
		public FsmInt xLoop;

		[RequiredField]
		public FsmInt xMax;

		[Tooltip("Event sent if Int 1 equals Int 2")]
		public FsmEvent equal;

		[Tooltip("Event sent if Int 1 is less than Int 2")]
		public FsmEvent lessThan;

		public bool isLoop;
		
		public override void Reset()
		{
			xLoop = 0;

			equal = null;
			lessThan = null;

			isLoop = false;
		}

		public override void OnEnter()
		{
			DoIntLoopX();
			
			Finish();
		}

		void DoIntLoopX()
		{
			
			// With xMax 3, a counter of 2 becomes 3 and sends lessThan. The next entry sees 3,
			// sends equal, and resets to 0 when isLoop is set.
			if(xLoop.Value == xMax.Value)
			{
				if(isLoop)
					xLoop.Value = 0;

				Fsm.Event(equal);
			}
			else if (xLoop.Value >= 0 && xMax.Value >= xLoop.Value)
			{
				// This branch runs only when 0 <= xLoop < xMax. A negative counter, or one above
				// the maximum, sends no event and stays unchanged.
				xLoop.Value += 1;
				Fsm.Event(lessThan);
			}

		}

		public override string ErrorCheck()
		{
			// An error is reported only when both events are missing, so setting either one is
			// enough.
			if (FsmEvent.IsNullOrEmpty(equal) &&
				FsmEvent.IsNullOrEmpty(lessThan))
				
				return "Action sends no events!";

			return string.Empty;
		}
	}
}
