namespace System.Diagnostics.DebuggerDisplays;

/// <summary>
/// Names the debugger display of a type, as [DebuggerDisplay(Value = Default)]: <see cref="Default"/>
/// is the display that <see cref="DisplayRecord"/> and <see cref="DisplayClass"/> give, which the
/// type inherits from them. A project that uses it imports <see cref="Default"/> with a global
/// <c>using static</c> of this class.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
public sealed class DebuggerDisplayAttribute : Attribute
{
	/// <summary>The display built by the type's GetDebuggerDisplay().</summary>
	public const string Default = DisplayRecord.DebuggerDisplayString;

	public string Value { get; set; } = Default;
}
