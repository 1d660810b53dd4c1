/*
 * Each test drives one action through Enter the way the host does (Reset, set the fields, then
 * OnEnter and OnUpdate frames) and asserts on the stored values, the Finished flag and the name of
 * the event sent. Several tests reuse one action across entries, so the helper's clearing of
 * Finished and LastEvent between entries matters.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ActionTests
{
    // Enters the action's state as the host does, after Reset and the fields are set: OnEnter, then
    // OnUpdate for up to the given frames while the action is not finished. Returns the event sent.
    private static string Enter(FsmStateAction action, int frames = 0, GameObject owner = null)
    {
        // ??= keeps the Fsm from the first call, so owner only takes effect on the first entry and
        // later entries reuse that Fsm.
        action.Fsm ??= new Fsm { GameObject = owner };
        action.Finished = false;
        // Clearing the last event means a re-entry that sends nothing returns null, not the
        // previous entry's event.
        action.Fsm.LastEvent = null;
        action.OnEnter();
        for (int frame = 0; frame < frames && !action.Finished; frame++)
        {
            action.OnUpdate();
        }
        return action.Fsm.LastEvent?.Name;
    }

    [Fact]
    public void BuffHpMpSpendsOneChargeAFrame()
    {
        var action = new BuffHpMp();
        action.Reset();
        action.intVariable = 100;
        action.intRegen = 5;
        action.numBuff = 3;
        action.everyFrame = true;
        // Expects three charges of 5 to be spent over the frames, 100 + 3 * 5 = 115 with numBuff
        // at 0, and the action still unfinished.
        Enter(action, frames: 10);
        Assert.Equal(115, action.intVariable.Value);
        Assert.Equal(0, action.numBuff.Value);
        Assert.False(action.Finished);

        action.everyFrame = false;
        action.numBuff = 3;
        // Without everyFrame, expects a single charge: 115 + 5 = 120, numBuff 3 - 1 = 2, and the
        // action finished after OnEnter.
        Enter(action, frames: 10);
        Assert.Equal(120, action.intVariable.Value);
        Assert.Equal(2, action.numBuff.Value);
        Assert.True(action.Finished);
    }

    [Fact]
    public void ConvertInfoDataSpendsExperienceOnLevels()
    {
        var action = new ConvertInfoData();
        action.Reset();
        action.intExp = 200;
        // With 200 experience from the reset level, expects level 3 with 25 left over, a next
        // maximum of 315, and the stats that level 3 gives.
        Enter(action);
        Assert.Equal(3, action.intLV.Value);
        Assert.Equal(25, action.intExp.Value);
        Assert.Equal(315, action.storeExpMax.Value);
        Assert.Equal(740, action.storeHp.Value);
        Assert.Equal(740, action.storeHpMax.Value);
        Assert.Equal(405, action.storeMp.Value);
        Assert.Equal(59, action.storeAttack.Value);
        Assert.Equal(31, action.storeArmor.Value);
        Assert.Equal(8, action.storeHpregen.Value);
        Assert.Equal(6, action.storeMpregen.Value);
        Assert.True(action.Finished);

        // Experience equal to the maximum of 315 is expected to leave both the level and the
        // experience unchanged.
        action.intExp = 315;
        Enter(action);
        Assert.Equal(3, action.intLV.Value);
        Assert.Equal(315, action.intExp.Value);
    }

    [Fact]
    public void ConvertTwoIntToValueStoresRatioAndText()
    {
        var action = new ConvertTwoIntToValue();
        action.Reset();
        action.intVariable = 30;
        action.intMax = 120;
        action.storeFloat = new FsmFloat();
        action.storeString = new FsmString();
        Enter(action);
        // Expects 30 / 120 = 0.25 and the text "30/120".
        Assert.Equal(0.25f, action.storeFloat.Value);
        Assert.Equal("30/120", action.storeString.Value);

        // A zero maximum is expected to give float division's positive infinity rather than an
        // exception.
        action.intMax = 0;
        Enter(action);
        Assert.Equal(float.PositiveInfinity, action.storeFloat.Value);
        Assert.Equal("30/0", action.storeString.Value);
    }

    [Fact]
    public void IndexAnimationToStringNameNamesTheStateAtTheIndex()
    {
        // Index 2 picks the third state, "run", in the order the names were given.
        var owner = new GameObject { animation = new Animation(new[] { "idle", "walk", "run" }) };
        var action = new IndexAnimationToStringName();
        action.Reset();
        action.gameObject = new FsmOwnerDefault();
        action.animIndex = 2;
        action.animationNames = new FsmString();
        Enter(action, owner: owner);
        Assert.Equal("run", action.animationNames.Value);
        Assert.True(action.Finished);
    }

    [Fact]
    public void IndexAnimationToStringNameKeepsTheNameWithoutAState()
    {
        // Covers an index past the last state, an owner with no Animation component, and a null
        // target; each is expected to keep the old name and still finish.
        var cases = new List<(GameObject owner, FsmOwnerDefault target, int index)>
        {
            (new GameObject { animation = new Animation(new[] { "idle", "walk", "run" }) }, new FsmOwnerDefault(), 3),
            (new GameObject(), new FsmOwnerDefault(), 0),
            (new GameObject { animation = new Animation(new[] { "idle" }) }, null, 0),
        };
        foreach (var (owner, target, index) in cases)
        {
            var action = new IndexAnimationToStringName();
            action.Reset();
            action.gameObject = target;
            action.animIndex = index;
            action.animationNames = new FsmString { Value = "before" };
            Enter(action, owner: owner);
            Assert.Equal("before", action.animationNames.Value);
            Assert.True(action.Finished);
        }
    }

    [Fact]
    public void IntLoopXCountsUpThenSendsEqualAndLoops()
    {
        var action = new IntLoopX();
        action.Reset();
        action.xMax = 3;
        action.lessThan = new FsmEvent("next");
        action.equal = new FsmEvent("done");
        action.isLoop = true;
        var sent = new List<string>();
        // With xMax 3, the four entries are expected to send "next" three times and then "done",
        // and isLoop leaves xLoop back at 0.
        for (int entry = 0; entry < 4; entry++)
        {
            sent.Add(Enter(action));
        }
        Assert.Equal(new[] { "next", "next", "next", "done" }, sent);
        Assert.Equal(0, action.xLoop.Value);

        // A negative counter is expected to send no event and stay at -1.
        action.xLoop = -1;
        Assert.Null(Enter(action));
        Assert.Equal(-1, action.xLoop.Value);
    }

    [Fact]
    public void IntLoopXErrorCheckWantsAnEvent()
    {
        var action = new IntLoopX();
        action.Reset();
        // With no event fields set, the check returns this message; setting one event makes it
        // return empty.
        Assert.Equal("Action sends no events!", action.ErrorCheck());
        action.equal = new FsmEvent("done");
        Assert.Equal(string.Empty, action.ErrorCheck());
    }
}
