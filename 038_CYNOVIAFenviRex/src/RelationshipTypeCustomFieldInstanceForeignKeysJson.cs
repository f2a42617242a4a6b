/*
 * Holds three optional keys: Participant, ParticipantType and ParticipantTypeDataField. Each is a
 * nullable long fixed at initialization. ToString, PrintMembers, Equals, GetHashCode and the copy
 * constructor cover the three in the same order after the base record, so a new key must be added
 * to every one of them.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeCustomFieldInstanceForeignKeysJson
	: ForeignKeysJson
	, IEquatable<RelationshipTypeCustomFieldInstanceForeignKeysJson>
{
	/// <summary>
	/// Unlike the keys in RelationshipForeignKeysJson, each key here may be null.
	/// </summary>
	public long? Participant
		{ get => participant; init => participant = value; }
	private readonly long? participant;

	public long? ParticipantType
		{ get => participantType; init => participantType = value; }
	private readonly long? participantType;

	public long? ParticipantTypeDataField
		{ get => participantTypeDataField; init => participantTypeDataField = value; }
	private readonly long? participantTypeDataField;

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipTypeCustomFieldInstanceForeignKeysJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// A missing key prints as an empty value, for example "Participant = 4, ParticipantType = ,
	/// ParticipantTypeDataField = 9".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Participant = ");
		builder.Append(this.Participant.ToString());
		builder.Append(", ParticipantType = ");
		builder.Append(this.ParticipantType.ToString());
		builder.Append(", ParticipantTypeDataField = ");
		builder.Append(this.ParticipantTypeDataField.ToString());

		return true;
	}

	/// <summary>
	/// The default comparer for long? hashes a null key as 0, the same as a key of 0. Equals still
	/// tells null and 0 apart, so the two records collide only in hash buckets.
	/// </summary>
	public override int GetHashCode()
	{
		return (
			((((
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(this.participant))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(this.participantType))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long?>.Default.GetHashCode(this.participantTypeDataField);
	}

	/// <summary>
	/// Two null keys count as equal, so records whose keys are all null match if their base members
	/// match.
	/// </summary>
	public virtual bool Equals(RelationshipTypeCustomFieldInstanceForeignKeysJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(this.participant, other.participant)
			&& global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(this.participantType, other.participantType)
			&& global::System.Collections.Generic.EqualityComparer<long?>.Default.Equals(this.participantTypeDataField, other.participantTypeDataField));
	}

	/// <summary>
	/// Copies the three nullable keys unchanged, nulls included.
	/// </summary>
	protected RelationshipTypeCustomFieldInstanceForeignKeysJson(RelationshipTypeCustomFieldInstanceForeignKeysJson original)
		: base(original)
	{
		this.participant = original.participant;
		this.participantType = original.participantType;
		this.participantTypeDataField = original.participantTypeDataField;
	}

	public RelationshipTypeCustomFieldInstanceForeignKeysJson()
	{
	}
}
