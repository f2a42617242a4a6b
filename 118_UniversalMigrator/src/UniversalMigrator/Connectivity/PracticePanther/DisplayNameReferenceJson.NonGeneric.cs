/*
 * Extends a reference record with an optional display name and writes its record members out by
 * hand: text output, debugger data, hashing, equality and copying. Each member runs the base
 * version first and then folds in display_name, so the name is layered on top of what
 * ReferenceJson already contributes.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record DisplayNameReferenceJson
	: ReferenceJson
{
	readonly string? display_name;
	public string? Display_Name
	{
		get => display_name;
		init => display_name = value;
	}

	/// <summary>
	/// Adds the name after the base debugger data, so it shows last.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Display_Name)
		;
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(DisplayNameReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	/// <summary>
	/// Appends a comma only if the base printed members, then the name. A null name leaves nothing
	/// after the equals sign. It returns true so ToString adds a space.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder)) builder.Append($",");
		builder.Append($"{nameof(Display_Name)} = ");
		builder.Append(Display_Name);
		return true;
	}
	/// <summary>
	/// Multiplies the base hash by -1521134295, then adds the name's hash; a null name adds the
	/// comparer's null hash.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(display_name);
	/// <summary>
	/// The &amp;&amp; short-circuits, so other.display_name is read only after base.Equals has
	/// accepted other.
	/// </summary>
	public virtual bool Equals(DisplayNameReferenceJson? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<string?>.Default.Equals(display_name, other.display_name);
	/// <summary>
	/// Copy constructor behind with-expressions; it keeps the name alongside the base data.
	/// </summary>
	protected DisplayNameReferenceJson(DisplayNameReferenceJson original)
		: base(original)
		=> display_name = original.display_name;
	public DisplayNameReferenceJson() { }
}
