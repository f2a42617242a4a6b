/*
 * Holds a custom field definition's keys: a non-nullable ParticipantType and a nullable Tag, both
 * fixed once initialized. Explicit ToString, equality, hashing and copying cover both keys in the
 * same order after the base record.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeCustomFieldDefinitionForeignKeysJson
	: ForeignKeysJson
	, IEquatable<RelationshipTypeCustomFieldDefinitionForeignKeysJson>
{
	public long ParticipantType
		{ get => participantType; init => participantType = value; }
	private readonly long participantType;

	/// <summary>
	/// Null is a valid state for Tag.
	/// </summary>
	public long? Tag
		{ get => tag; init => tag = value; }
	private readonly long? tag;

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipTypeCustomFieldDefinitionForeignKeysJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// A null Tag prints as "Tag = " with nothing after it, because Nullable&lt;long&gt;.ToString
	/// returns an empty string when there is no value.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("ParticipantType = ");
		builder.Append(this.ParticipantType.ToString());
		builder.Append(", Tag = ");
		builder.Append(this.Tag.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		return (
			((
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.participantType))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(this.tag);
	}

	/// <summary>
	/// Comparing long? values treats two null Tags as equal, but a null Tag and a Tag of 0 as
	/// different.
	/// </summary>
	public virtual bool Equals(RelationshipTypeCustomFieldDefinitionForeignKeysJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.participantType, other.participantType)
			&& global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(this.tag, other.tag));
	}

	protected RelationshipTypeCustomFieldDefinitionForeignKeysJson(RelationshipTypeCustomFieldDefinitionForeignKeysJson original)
		: base(original)
	{
		this.participantType = original.participantType;
		this.tag = original.tag;
	}

	public RelationshipTypeCustomFieldDefinitionForeignKeysJson()
	{
	}
}
