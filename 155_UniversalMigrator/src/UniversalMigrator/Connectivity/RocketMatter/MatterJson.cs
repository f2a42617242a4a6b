/*
 * Models one matter as read from JSON, including related contacts, custom field values, tags,
 * invoice-sharing contacts, type and status ids, and open, closed and completed dates.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record MatterJson : LongJsonBase
{
	/// <summary>
	/// Typed as LongJsonBase, so deserialization fills only that base's fields.
	/// </summary>
	public LongJsonBase? Client { get; init; }

	/// <summary>
	/// A nullable array keeps a missing property as null, apart from an empty array.
	/// </summary>
	public ImmutableArray<MatterParticipantJson>? RelatedContacts { get; init; }

	public ImmutableArray<CustomFieldValueJson>? CustomFields { get; init; }

	public ImmutableArray<string>? Tags { get; init; }

	public ImmutableArray<MatterShareInvoiceSetting>? ShareInvoiceSettings { get; init; }

	public bool IsDeleted { get; init; }
	public string? Name { get; init; }
	public string? Description { get; init; }

	public long MatterTypeId { get; init; }

	public long MatterStatusTypeId { get; init; }

	public DateTime? OpenDate { get; init; }

	public DateTime? ClosedDate { get; init; }

	public DateTime? CompletedDate { get; init; }

	/// <summary>
	/// The debugger display adds only Name to the base output.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
