/*
 * Extends a reference record with an optional label and writes its record members out by hand.
 * Each member extends the base result with label: debugger data, printed text, hash, equality and
 * the copy constructor used by with-expressions. Printing, for example, adds a comma, then Label =
 * and the value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;


public record LabelReferenceJson
	: ReferenceJson
{
	readonly string? label;
	public string? Label
	{
		get => label;
		init => label = value;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Label)
		;
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(LabelReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The comma goes in only when the base printed members; a null Label prints as empty.
		if(base.PrintMembers(builder)) builder.Append($",");
		builder.Append($"{nameof(Label)} = ");
		builder.Append(Label);
		return true;
	}
	/// <summary>
	/// The base hash is scaled by -1521134295 before adding the label's hash, so changing either
	/// part changes the sum.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(label);
	public virtual bool Equals(LabelReferenceJson? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<string?>.Default.Equals(label, other.label);
	protected LabelReferenceJson(LabelReferenceJson original)
		: base(original)
		=> label = original.label;
	public LabelReferenceJson() { }
}
