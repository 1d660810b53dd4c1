// Plays the host's part for one action, as PlayMaker does in Unity: creates it, resets it, sets its
// fields as the inspector would, checks it, then enters its state and runs its frames.
// Usage: dotnet run --project example -- ACTION name=value ...
using System;
using System.Globalization;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

// The invariant culture makes int.Parse, Convert.ChangeType and the printed values read and write
// "0.25" the same on every machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Looks the action up by short name in the assembly that holds IntLoopX; no arguments or an
// unknown name gives null and exit code 1.
Type type = args.Length == 0 ? null
    : typeof(HutongGames.PlayMaker.Actions.IntLoopX).Assembly.GetType("HutongGames.PlayMaker.Actions." + args[0]);
if (type == null)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- ACTION name=value ...");
    return 1;
}

// Each argument splits at its first '=' only, so a value may contain '='; an argument without '='
// or a repeated name throws.
var settings = args.Skip(1).Select(arg => arg.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
var owner = new GameObject();
// The host-only settings are removed here so the field loop below never looks them up;
// animations=idle,walk gives the owner those states in that order.
if (settings.Remove("animations", out string names))
{
    owner.animation = new Animation(names.Split(','));
}
// By default the state is entered once with no frames, so only OnEnter runs.
int enters = settings.Remove("enters", out string text) ? int.Parse(text) : 1;
int frames = settings.Remove("frames", out text) ? int.Parse(text) : 0;

var action = (FsmStateAction)Activator.CreateInstance(type);
action.Fsm = new Fsm { GameObject = owner };
// Reset runs before the fields are filled so that the settings override what it sets.
action.Reset();
var fields = type.GetFields();
// FsmEvent fields are skipped: the type has no parameterless constructor, and a null event sends
// nothing.
foreach (var field in fields.Where(field => field.GetValue(action) == null && field.FieldType != typeof(FsmEvent)))
{
    field.SetValue(action, Activator.CreateInstance(field.FieldType));
}
foreach (var (name, value) in settings)
{
    var field = type.GetField(name) ?? throw new ArgumentException("no field " + name + " in " + type.Name);
    if (field.FieldType == typeof(bool))
    {
        field.SetValue(action, bool.Parse(value));
    }
    else if (field.FieldType == typeof(FsmEvent))
    {
        field.SetValue(action, new FsmEvent(value));
    }
    else
    {
        // The remaining fields are wrapped values: intExp=200 converts "200" to the FsmInt's int
        // Value.
        var property = field.FieldType.GetProperty("Value");
        property.SetValue(field.GetValue(action), Convert.ChangeType(value, property.PropertyType));
    }
}

string error = action.ErrorCheck();
if (error != string.Empty)
{
    Console.WriteLine("error: " + error);
}
for (int entry = 0; entry < enters; entry++)
{
    // Each entry clears Finished and the last event so the printed event belongs to this entry
    // only.
    action.Finished = false;
    action.Fsm.LastEvent = null;
    action.OnEnter();
    for (int frame = 0; frame < frames && !action.Finished; frame++)
    {
        action.OnUpdate();
    }
    if (action.Fsm.LastEvent != null)
    {
        Console.WriteLine("event: " + action.Fsm.LastEvent.Name);
    }
}

// After all entries, prints every non-null wrapped field, such as "xLoop = 0".
foreach (var field in fields)
{
    var property = field.FieldType.GetProperty("Value");
    if (property != null && field.GetValue(action) != null)
    {
        Console.WriteLine(field.Name + " = " + property.GetValue(field.GetValue(action)));
    }
}
return 0;
