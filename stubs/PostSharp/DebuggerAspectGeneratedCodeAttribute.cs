// Stands in for PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute (PostSharp, not
// served): marks members that the aspect weaver generated. A plain attribute; nothing reads it.
namespace PostSharp.Aspects.Internals;

[AttributeUsage(AttributeTargets.All, Inherited = false)]
public sealed class DebuggerAspectGeneratedCodeAttribute : Attribute
{
}
