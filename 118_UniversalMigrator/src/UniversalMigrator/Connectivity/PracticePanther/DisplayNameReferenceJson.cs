/*
 * Tags a display-name reference with the type it points to through TJson, which must derive from
 * IdJsonBase. It adds no data, and every override hands straight to the non-generic base. Two
 * instances therefore differ only in what that base compares. ToString prints the same text as the
 * base, because nameof drops type arguments.
 */
using System;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record DisplayNameReferenceJson<TJson>
	: DisplayNameReferenceJson
	where TJson : IdJsonBase
{
	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(DisplayNameReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
	public override int GetHashCode() => base.GetHashCode();
	/// <summary>
	/// Defers fully to the base comparison; TJson plays no part in it.
	/// </summary>
	public virtual bool Equals(DisplayNameReferenceJson<TJson>? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
	protected DisplayNameReferenceJson(DisplayNameReferenceJson<TJson> original)
		: base(original) { }
	public DisplayNameReferenceJson() { }
}
