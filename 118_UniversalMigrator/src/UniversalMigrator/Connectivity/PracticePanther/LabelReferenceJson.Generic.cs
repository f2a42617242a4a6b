/*
 * Binds a label reference to a target record type TJson derived from IdJsonBase. It adds no data:
 * every override delegates to LabelReferenceJson. ToString output matches the base's, because
 * nameof omits the type argument. Equality and hashing ignore TJson.
 */
using System;
using System.Dynamic;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record LabelReferenceJson<TJson>
	: LabelReferenceJson
	where TJson : IdJsonBase
{
	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(LabelReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
	public override int GetHashCode() => base.GetHashCode();
	public virtual bool Equals(LabelReferenceJson<TJson>? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
	protected LabelReferenceJson(LabelReferenceJson<TJson> original)
		: base(original) { }
	public LabelReferenceJson() { }
}
