/*
 * Holds one relationship custom field value as a single string, StringValue, on top of the base
 * record. It has explicit debugger display, printing, equality, hashing and copying.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace CYNOVIA.FenviRex;

public record RelationshipTypeCustomFieldInstanceJson
	: JsonBase<string, RelationshipTypeCustomFieldInstanceForeignKeysJson>
	, IEquatable<RelationshipTypeCustomFieldInstanceJson>
{
	public string StringValue
		{ get => stringValue; init => stringValue = value; }
	private readonly string stringValue;

	/// <summary>
	/// Adds StringValue to the base display data. A non-null Builder guarantees a non-null result.
	/// </summary>
	[return: NotNullIfNotNull(nameof(Builder))]
	public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder = null)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.StringValue)
			;
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append("RelationshipTypeCustomFieldInstanceJson");
		builder.Append(" { ");
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');

		return builder.ToString();
	}

	/// <summary>
	/// StringValue is appended after the base members, so a null value prints nothing after
	/// "StringValue = ".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("StringValue = ");
		builder.Append(this.StringValue);

		return true;
	}

	/// <summary>
	/// One fold step: the base hash times -1521134295, plus the string hash, which is 0 for null.
	/// </summary>
	public override int GetHashCode()
	{
		return (
			(
			base.GetHashCode()
			* -1521134295) + global::System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.stringValue));
	}

	public virtual bool Equals(RelationshipTypeCustomFieldInstanceJson? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other)
			&& global::System.Collections.Generic.EqualityComparer<string>.Default.Equals(this.stringValue, other.stringValue));
	}

	protected RelationshipTypeCustomFieldInstanceJson(RelationshipTypeCustomFieldInstanceJson original)
		: base(original)
	{
		this.stringValue = original.stringValue;
	}

	public RelationshipTypeCustomFieldInstanceJson()
	{
	}
}
