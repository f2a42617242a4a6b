using System.Diagnostics;

namespace System;

/// <summary>
/// Base of the classes that describe themselves to the debugger, as <see cref="DisplayRecord"/> does for records.
/// </summary>
[DebuggerDisplay(DebuggerDisplayString)]
public abstract class DisplayClass
{
	/// <inheritdoc cref="DisplayRecord.DebuggerDisplayString"/>
	public const string DebuggerDisplayString = DisplayRecord.DebuggerDisplayString;

	/// <inheritdoc cref="DisplayRecord.GetDebuggerDisplayBuilder(DisplayBuilder)"/>
	public virtual DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => Builder;

	/// <inheritdoc cref="DisplayRecord.GetDebuggerDisplay"/>
	public string GetDebuggerDisplay() => DisplayRecord.GetDebuggerDisplay(this, GetDebuggerDisplayBuilder(new()));
}
