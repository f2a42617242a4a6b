/*
 * Adds creation and update timestamps to the id record. It hand-writes the record members so both
 * stamps take part in printing, hashing, equality and copying. Both fields are readonly behind
 * init setters, so they cannot change once initialisation ends.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record JsonBase
	: IdJsonBase
{
	readonly DateTime created_at;
	readonly DateTime updated_at;
	public DateTime Created_At
	{
		get => created_at;
		init => created_at = value;
	}
	public DateTime Updated_At
	{
		get => updated_at;
		init => updated_at = value;
	}

	public override string ToString()
	{
		var Builder = new StringBuilder($"{nameof(JsonBase)}");
		Builder.Append($": {nameof(IdJsonBase)}");
		if(PrintMembers(Builder)) Builder.Append(' ');
		Builder.Append('}');
		return Builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if(base.PrintMembers(builder)) builder.Append($",");
		builder.Append($"{nameof(Created_At)} = ");
		// DateTime.ToString follows the current culture, so the printed stamp depends on machine
		// settings.
		builder.Append(Created_At.ToString());
		builder.Append($", {nameof(Updated_At)} = ");
		builder.Append(Updated_At.ToString());
		return true;
	}
	/// <summary>
	/// Folds in the base hash, then created_at, then updated_at, multiplying by -1521134295 before
	/// each addition. Swapping two equal-typed stamps changes the result.
	/// </summary>
	public override int GetHashCode() => (base.GetHashCode() * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(created_at)) * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(updated_at);
	/// <summary>
	/// DateTime equality compares ticks only, so stamps with the same clock value but a different
	/// Kind count as equal.
	/// </summary>
	public virtual bool Equals(JsonBase? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<DateTime>.Default.Equals(created_at, other.created_at) &&
			EqualityComparer<DateTime>.Default.Equals(updated_at, other.updated_at);
	/// <summary>
	/// Copies both stamps after the base copy for with-expressions.
	/// </summary>
	protected JsonBase(JsonBase original)
		: base(original)
	{
		created_at = original.created_at;
		updated_at = original.updated_at;
	}
	public JsonBase() { }
}
