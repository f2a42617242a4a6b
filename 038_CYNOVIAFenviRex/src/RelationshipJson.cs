/*
 * Relationship record that adds no members to JsonBase<string, RelationshipForeignKeysJson>.
 * ToString, PrintMembers, Equals, GetHashCode and the copy constructor defer to the base record,
 * and ToString adds only the type name.
 */
using System;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipJson
	: JsonBase<string, RelationshipForeignKeysJson>
	, IEquatable<RelationshipJson>
{
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		return base.PrintMembers(builder);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public virtual bool Equals(RelationshipJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other));
	}

	protected RelationshipJson(RelationshipJson original)
		: base(original)
	{
	}

	public RelationshipJson()
	{
	}
}
