/*
 * Carries the three numeric keys Action, Participant and ParticipantType as immutable init-only
 * properties over readonly fields. ToString, PrintMembers, Equals, GetHashCode and the copy
 * constructor all handle the three keys in the same order after the base record, so a new key must
 * be added to all five.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipForeignKeysJson
	: ForeignKeysJson
	, IEquatable<RelationshipForeignKeysJson>
{
	public long Action
		{ get => action; init => action = value; }
	private readonly long action;

	public long Participant
		{ get => participant; init => participant = value; }
	private readonly long participant;

	public long ParticipantType
		{ get => participantType; init => participantType = value; }
	private readonly long participantType;

	/// <summary>
	/// Produces, for example, "RelationshipForeignKeysJson { &lt;base members&gt;, Action = 12,
	/// Participant = 7, ParticipantType = 3 }".
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipForeignKeysJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Action = ");
		builder.Append(this.Action.ToString());
		builder.Append(", Participant = ");
		builder.Append(this.Participant.ToString());
		builder.Append(", ParticipantType = ");
		builder.Append(this.ParticipantType.ToString());

		return true;
	}

	/// <summary>
	/// Each step multiplies the running hash by -1521134295 before adding the next key. Because of
	/// this, Action = 0 with Participant = 5 hashes differently from the reverse.
	/// </summary>
	public override int GetHashCode()
	{
		return (
			((((
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.action))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.participant))
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<long>.Default.GetHashCode(this.participantType);
	}

	/// <summary>
	/// Compares the keys only after the base comparison has passed.
	/// </summary>
	public virtual bool Equals(RelationshipForeignKeysJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.action, other.action)
			&& global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.participant, other.participant)
			&& global::System.Collections.Generic.EqualityComparer<long>.Default.Equals(this.participantType, other.participantType));
	}

	protected RelationshipForeignKeysJson(RelationshipForeignKeysJson original)
		: base(original)
	{
		this.action = original.action;
		this.participant = original.participant;
		this.participantType = original.participantType;
	}

	public RelationshipForeignKeysJson()
	{
	}
}
