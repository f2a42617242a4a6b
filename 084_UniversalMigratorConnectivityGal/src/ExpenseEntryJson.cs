using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// The nq specifier shows the debugger text without surrounding quotes; the text comes from the
/// builder chain that ActivityEntryJson overrides.
/// </summary>
[DebuggerDisplay("{GetDebuggerDisplay(), nq}")]
public record ExpenseEntryJson : ActivityEntryJson
{
	/// <summary>
	/// These JSON keys are pinned to their all-lowercase spellings; properties without an attribute
	/// follow whatever naming options the serializer is given.
	/// </summary>
	[JsonPropertyName("postrefid")]
	public string PostRefId { get; init; } = "";

	/// <summary>
	/// The related <see cref="PayableJson"/>, but in the raw ID form (i.e the payable's <see cref="JsonBase.Id"/>). Use the
	/// getter <see cref="ActivityEntryJsonExtensions.GetRelatedPayable(ActivityEntryJson, IEntityRepository)"/> to
	/// retrieve the related payable.
	/// </summary>
	public string PayableId { get; init; } = "";

	/// <summary>
	/// This is the amount of items the expense is for. For example, when the <see cref="PayableId"/> is for a "per
	/// kilometer" charge, then this could be the amount of kilometers.
	/// </summary>
	public decimal Quantity { get; init; }

	/// <summary>
	/// Kept as read from the export; no relation to MarkupAmount or Amount is computed here.
	/// </summary>
	[JsonPropertyName("markuppercent")]
	public decimal MarkupPercent { get; init; }

	[JsonPropertyName("markupamount")]
	public decimal MarkupAmount { get; init; }

	/// <summary>
	/// The amount recorded for the firm's portion of the transaction (includes the markup amount).
	/// </summary>
	public decimal FirmTransactionAmount { get; init; }

	/// <summary>
	/// The <see cref="LevyTypeJson"/> applied on this activity entry (based on the <see cref="PayableId"/>), if one
	/// exists, but in the raw ID form (i.e the levy type's <see cref="JsonBase.Id"/>).
	/// </summary>
	public string LevyType { get; init; } = "";
	/// <summary>
	/// A key missing from the input leaves these as empty strings, never null, like the other
	/// string properties.
	/// </summary>
	public string BillingDisplay { get; init; } = "";
	public string TaxBilled { get; init; } = "";
	public string AssociatedPayableId { get; init; } = "";
}
