/*
 * Turns rows of the legacy "matter_custom_field_values" table into immutable records that tie a
 * matter and a custom field definition to a value. The value is held in three string slots: a
 * contact id, a picklist item id and Value_Other. ListAsync passes the table name and the private
 * Parser to LegacyParser.ListAsync and returns its async sequence. Parser reads each column by
 * name from a DataReaderParserContext. The copy constructor, PrintMembers, GetHashCode and Equals
 * cover all five properties after the audit members from AuditRecord.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy;

internal record MatterCustomFieldValue: AuditRecord
{
	public required string MatterId { get; init; }

	public required string MatterCustomFieldDefinitionId { get; init; }

	public required string Value_Other { get; init; }

	public required string Value_ContactId { get; init; }

	public required string Value_PicklistItemId { get; init; }

	[SetsRequiredMembers]
	protected MatterCustomFieldValue(MatterCustomFieldValue original): base(original)
	{
		MatterId = original.MatterId;
		MatterCustomFieldDefinitionId = original.MatterCustomFieldDefinitionId;
		Value_Other = original.Value_Other;
		Value_ContactId = original.Value_ContactId;
		Value_PicklistItemId = original.Value_PicklistItemId;
	}

	public MatterCustomFieldValue()
	{
	}

	/// <summary>
	/// Only Value_Other is added to the base debugger display; the contact and picklist item ids do
	/// not appear there.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Value_Other);

	/// <summary>
	/// The initializer reads the columns in a different order from the property declarations. That
	/// order sets only the sequence of reads, not which property receives which column. Each ! only
	/// silences the nullable check.
	/// </summary>
	private static MatterCustomFieldValue Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		MatterId = Context.TryParseString("matter_id")!,
		MatterCustomFieldDefinitionId = Context.TryParseString("matter_custom_field_definition_id")!,
		Value_ContactId = Context.TryParseString("value_contact_id")!,
		Value_PicklistItemId = Context.TryParseString("value_picklist_item_id")!,
		Value_Other = Context.TryParseString("value_other")!,
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By_StaffId = Context.Created_By_StaffId(),
		Updated_By_StaffId = Context.Updated_By_StaffId(),
	};

	public static IAsyncEnumerable<MatterCustomFieldValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<MatterCustomFieldValue>(ConnectionString, ConnectionType, Parser, "matter_custom_field_values", Token);

	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append(nameof(MatterCustomFieldValue));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Members print in declaration order, which differs from the order Parser reads them. A ", "
	/// goes first only when the base printed something, and returning true makes ToString add a
	/// space before "}".
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("MatterId = ");
		builder.Append(MatterId);
		builder.Append(", MatterCustomFieldDefinitionId = ");
		builder.Append(MatterCustomFieldDefinitionId);
		builder.Append(", Value_Other = ");
		builder.Append(Value_Other);
		builder.Append(", Value_ContactId = ");
		builder.Append(Value_ContactId);
		builder.Append(", Value_PicklistItemId = ");
		builder.Append(Value_PicklistItemId);
		return true;
	}

	/// <summary>
	/// Folds the base hash and then the five strings in declaration order, multiplying by
	/// -1521134295 at each step. EqualityComparer&lt;string&gt;.Default hashes a null string as 0,
	/// so null slots still contribute a term.
	/// </summary>
	public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(MatterCustomFieldDefinitionId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Value_Other)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Value_ContactId)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(Value_PicklistItemId);

	/// <summary>
	/// other is dereferenced after base.Equals, so a null other must be rejected by base.Equals
	/// first. The three value slots must all match, including nulls on both sides.
	/// </summary>
	public virtual bool Equals(MatterCustomFieldValue? other) => ReferenceEquals(this, other) ||
		base.Equals(other) && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId) &&
		EqualityComparer<string>.Default.Equals(MatterCustomFieldDefinitionId, other.MatterCustomFieldDefinitionId) &&
		EqualityComparer<string>.Default.Equals(Value_Other, other.Value_Other) &&
		EqualityComparer<string>.Default.Equals(Value_ContactId, other.Value_ContactId) &&
		EqualityComparer<string>.Default.Equals(Value_PicklistItemId, other.Value_PicklistItemId);
}
