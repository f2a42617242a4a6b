using System.Diagnostics;

namespace System;

/// <summary>
/// Base of the records that describe themselves to the debugger: override
/// <see cref="GetDebuggerDisplayBuilder(DisplayBuilder)"/>, chaining to the base, to add parts.
/// It has no members of its own, so records deriving from it keep their equality and printing.
/// </summary>
[DebuggerDisplay(DebuggerDisplayString)]
public abstract record DisplayRecord
{
	/// <summary>A <see cref="DebuggerDisplayAttribute"/> value that shows <see cref="GetDebuggerDisplay"/>.</summary>
	public const string DebuggerDisplayString = "{" + nameof(GetDebuggerDisplay) + "(),nq}";

	/// <summary>Adds this object's parts to <paramref name="Builder"/>; the base adds none.</summary>
	public virtual DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => Builder;

	/// <summary>The display text, or the type name when no part is given.</summary>
	public string GetDebuggerDisplay() => GetDebuggerDisplay(this, GetDebuggerDisplayBuilder(new()));

	/// <summary>
	/// The text a record's own ToString gives, "TypeName { Member = Value, … }", for a record that
	/// overrides ToString and wants it back.
	/// </summary>
	protected static string ToString(DisplayRecord This)
	{
		var Builder = new Text.StringBuilder();
		Builder.Append(This.GetType().Name).Append(" { ");
		if (This.PrintMembers(Builder))
			Builder.Append(' ');
		return Builder.Append('}').ToString();
	}

	internal static string GetDebuggerDisplay(object This, DisplayBuilder Builder) => Builder.Display is { Length: > 0 } Display ? Display : This.GetType().Name;
}
