/*
 * Derives level-based character stats from a level and an experience total when the state is
 * entered, then finishes at once. Surplus experience is first converted into levels. The raised
 * level and the leftover experience are written back to the bound variables, and every stat is
 * then computed from that final level.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.StringArray)]
	[Tooltip("Converts an 2 Integer value to a Float value or a String value.")]
  
	public class ConvertInfoData : FsmStateAction
	{
	  
	  [UIHint(UIHint.Variable)] [RequiredField] public FsmInt intLV;
	  [UIHint(UIHint.Variable)] [RequiredField] public FsmInt intExp;
	  
	  public FsmInt storeHp;
	  public FsmInt storeHpMax;
	  public FsmInt storeHpregen;
	  public FsmInt storeMp;
	  public FsmInt storeMpMax;
	  public FsmInt storeMpregen;
	  public FsmInt storeExpMax;
	  public FsmInt storeAttack;
	  public FsmInt storeArmor;

	  [Tooltip("Repeat every frame. Useful if the Integer variable is changing.")]
	  public bool everyFrame;

	  public override void Reset()
	    {
	      intLV = 1;
	      intExp = 0;
	      storeHp = 0;
	      storeHpMax = 0;
	      storeMp = 0;
	      storeMpMax = 0;
	      storeExpMax = 35;
	      storeAttack = 0;
	      storeArmor = 0;
	      storeHpregen = 0;
	      storeMpregen = 0;

	    }

	  public override void OnEnter()
	  {
	    DoConvertInfoData();

	    Finish();
		
	  }

	  void DoConvertInfoData()
	  {

	    // The experience needed for the next level grows with the square of the level: level 3
	    // needs 3*3*35 = 315.
	    storeExpMax.Value = (intLV.Value * intLV.Value * 35);

	    // The comparison is strict, so experience exactly equal to the threshold does not raise
	    // the level. For example, level 1 with 100 experience becomes level 2 with 65 left, which
	    // is below the new threshold of 140.
	    while (intExp.Value > storeExpMax.Value)
	        {
	          intLV.Value += 1;
	          intExp.Value -= storeExpMax.Value;
	          storeExpMax.Value = (intLV.Value * intLV.Value * 35);
	         }

	      // Level 2 gives 660 HP, 370 MP, 56 attack and 28 armor, and current HP and MP start full
	      // at their maximums.
	      storeHp.Value = intLV.Value * 80 + 500;
	      storeHpMax.Value = storeHp.Value;
	      storeMp.Value = intLV.Value * 35 + 300;
	      storeMpMax.Value = storeMp.Value;
	      storeAttack.Value = intLV.Value * 3 + 50;
	      storeArmor.Value = intLV.Value * 3 + 22;
	      storeHpregen.Value = intLV.Value + 5;
	      storeMpregen.Value = intLV.Value + 3;


	  }
	}
}
