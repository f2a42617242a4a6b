/*
 * Defines the card summary record: an id, full and short names, a card type and a list of person
 * identifiers as strings, on top of ContactJson. Equality, hashing, printing and copying follow
 * the same hand-written, base-first pattern as the other contact records. The constructor starts
 * every string and the Persons list empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Leap;

public record CardJson : ContactJson
{
	protected override Type EqualityContract => typeof(CardJson);
	public string            CardId    { get; init; }
	public string            FullName  { get; init; }
	public string            ShortName { get; init; }
	public CardType          Type      { get; init; }
	/// <summary>
	/// Holds person references as plain strings. Equality compares the wrapped array instance, so
	/// the same ids in a newly built array make two cards unequal.
	/// </summary>
	public ImmutableArray<string> Persons   { get; init; }


	/// <summary>
	/// Extends the base display with CardId as the id, Type as the type and FullName as data. It
	/// also passes Persons with the label " Person" to the postfix count.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(CardId)
		.Type.Add(Type!)
		.Data.Add(FullName)
		.Postfix.AddCount(Persons, " Person");

	#region Equality members

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(CardJson));
		builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
			builder.Append(value: ' ');

		builder.Append(value: '}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// ContactJson adds no members of its own, so whether a comma is written here depends on
		// what DisplayRecord's PrintMembers reports.
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: nameof(CardId));
		builder.Append(value: " = ");
		builder.Append(value: $"{CardId}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(FullName));
		builder.Append(value: " = ");
		builder.Append(value: $"{FullName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(ShortName));
		builder.Append(value: " = ");
		builder.Append(value: $"{ShortName}");
		builder.Append(value: ", ");
		builder.Append(value: nameof(Type));
		builder.Append(value: " = ");
		builder.Append(value: Type.ToString());
		builder.Append(value: ", ");
		builder.Append(value: nameof(Persons));
		builder.Append(value: " = ");
		builder.Append(value: Persons.ToString());
		return true;
	}

	/// <summary>
	/// Uses the same multiply-and-add fold as the other records, applied after the base hash in the
	/// fixed property order. Reordering these lines changes every hash value.
	/// </summary>
	public override int GetHashCode()
	{
		var hashCode = base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: CardId);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: FullName);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(obj: ShortName);
		hashCode = hashCode * -1521134295 +
		           EqualityComparer<CardType>.Default.GetHashCode(obj: Type);

		hashCode = hashCode * -1521134295 +
		           EqualityComparer<ImmutableArray<string>>.Default.GetHashCode(obj: Persons);

		return hashCode;
	}

	public virtual bool Equals(CardJson other)
	{
		if (ReferenceEquals(objA: this, objB: other))
			return true;

		return base.Equals(other: other) &&
		       EqualityComparer<string>.Default.Equals(x: CardId, y: other.CardId) &&
		       EqualityComparer<string>.Default.Equals(x: FullName, y: other.FullName) &&
		       EqualityComparer<string>.Default.Equals(x: ShortName, y: other.ShortName) &&
		       EqualityComparer<CardType>.Default.Equals(x: Type, y: other.Type) &&
		       EqualityComparer<ImmutableArray<string>>.Default.Equals(x: Persons, y: other.Persons);
	}

	protected CardJson(CardJson original) : base(original: original)
	{
		CardId = original.CardId;
		FullName = original.FullName;
		ShortName = original.ShortName;
		Type = original.Type;
		Persons = original.Persons;
	}

	#endregion

	public CardJson()
	{
		CardId = "";
		FullName = "";
		ShortName = "";
		Persons = ImmutableArray<string>.Empty;
	}
}
