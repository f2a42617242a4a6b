/*
 * Ties a file-name reference to a target record type TJson, constrained to IdJsonBase. It adds no
 * fields. Display, printing, hashing, equality and copying all pass through to
 * FileNameReferenceJson unchanged. ToString's text is the same as the base's, because nameof drops
 * the type argument.
 */
using System;
using System.Dynamic;
using System.Text;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record FileNameReferenceJson<TJson>
	: FileNameReferenceJson
	where TJson : IdJsonBase
{
	public override DisplayBuilder GetDebuggerDisplayBuilder
		(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder);
	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(FileNameReferenceJson)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);
	public override int GetHashCode() => base.GetHashCode();
	public virtual bool Equals(FileNameReferenceJson<TJson>? other)
		=> ReferenceEquals(this, other) || base.Equals(other);
	protected FileNameReferenceJson(FileNameReferenceJson<TJson> original)
		: base(original) { }
	public FileNameReferenceJson() { }
}
