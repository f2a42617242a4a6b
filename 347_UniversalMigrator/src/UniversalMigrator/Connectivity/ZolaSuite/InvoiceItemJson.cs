namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Represents a Matter invoice line item.
/// </summary>
public record InvoiceItemJson : JsonRecord<long>
{
	/// <summary>
	/// Related <see cref="ServiceEntryJson"/>.<see cref="ServiceEntryJson.Id"/>.
	/// </summary>
	public long RelatedServiceEntryId { get; init; }

	/// <summary>
	/// Received date and time of <see cref="ServiceEntryJson"/> info.
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetEpochJsonConverter))]
	public DateTimeOffset Timestamp { get; init; }

	/// <summary>
	/// Related <see cref="ServiceEntryJson.Expenses"/>[uint].<see cref="ExpenseJson.Type"/>.
	/// </summary>
	public string? ExpenseType { get; init; }

	/// <summary>
	/// Related <see cref="ServiceEntryJson.Expenses"/>[uint].<see cref="ExpenseJson.TableName"/>.
	/// </summary>
	public string? RelatedTable { get; init; }
}
