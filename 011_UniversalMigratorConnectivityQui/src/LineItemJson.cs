/*
 * Maps one transaction line to and from JSON through System.Text.Json, each property bound to a
 * fixed key, most taken from LineItemSchema constants and a few written as literals; all members
 * are init-only, so a line is set once when read or built.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// One transaction line, with the keys of <see cref="LineItemSchema"/>: DetailType names the one
/// detail object that the line carries.
/// </summary>
public record LineItemJson : JsonRecord
{
	[JsonPropertyName("Id")]
	public string? Id { get; init; }

	/// <summary>
	/// Nullable, so a line read without LineNum gives null rather than zero.
	/// </summary>
	[JsonPropertyName("LineNum")]
	public long? LineNumber { get; init; }

	/// <summary>
	/// Not nullable: a line read without this key gets an Amount of 0, which looks the same as a
	/// real zero amount.
	/// </summary>
	[JsonPropertyName(LineItemSchema.Amount)]
	public decimal Amount { get; init; }

	[JsonPropertyName(LineItemSchema.Description)]
	public string? Description { get; init; }

	[JsonPropertyName("DetailType")]
	public string? DetailType { get; init; }

	/// <summary>
	/// Null when the key is absent, which differs from an empty array when the key holds [].
	/// </summary>
	[JsonPropertyName(LineItemSchema.LinkedTransactions)]
	public ImmutableArray<TransactionRefJson>? LinkedTransactions { get; init; }

	[JsonPropertyName(LineItemSchema.ProjectId)]
	public RefJson? ProjectId { get; init; }

	[JsonPropertyName(LineItemSchema.ItemBasedExpenseLineDetail)]
	public ItemBasedExpenseLineDetailJson? ItemBasedExpenseLineDetail { get; init; }

	[JsonPropertyName(LineItemSchema.SalesItemLineDetail)]
	public SalesItemLineDetailJson? SalesItemLineDetail { get; init; }

	[JsonPropertyName(LineItemSchema.GroupLineDetail)]
	public GroupLineDetailJson? GroupLineDetail { get; init; }

	[JsonPropertyName(LineItemSchema.DescriptionLineDetail)]
	public DescriptionLineDetailJson? DescriptionLineDetail { get; init; }

	[JsonPropertyName(LineItemSchema.DiscountLineDetail)]
	public DiscountLineDetailJson? DiscountLineDetail { get; init; }

	[JsonPropertyName("ReimburseLineDetail")]
	public ReimburseLineDetailJson? ReimburseLineDetail { get; init; }
}
