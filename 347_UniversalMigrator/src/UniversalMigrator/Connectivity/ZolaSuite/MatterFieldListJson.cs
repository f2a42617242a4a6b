/*
 * Shapes a matter's options payload as immutable records read with System.Text.Json.
 * MatterOptionsJson holds free-text notes, the statute date, and nested records for soft-cost
 * revenue, the selected referral contact and CRM primary sources. Each nested record appends its
 * most readable field to the debugger display built by its base.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public record MatterOptionsJson
	: JsonRecord
	{
	public string? BillingNotes { get; init; }
	public string? ClientGoals { get; init; }
	public string? Description { get; init; }
	public string? InvoiceNote { get; init; }
	/// <summary>
	/// This value is read through NullableDateTimeOffsetEpochJsonConverter rather than the default
	/// date handling.
	/// </summary>
	[JsonConverter(typeof(NullableDateTimeOffsetEpochJsonConverter))]
	public DateTimeOffset? StatueOfLimitationDate { get; init; }
	public MatterOptionsJsonSoftCostRevenue? SoftCostRevenue { get; init; }
	public MatterOptionsJsonReferralPersonIdSelected? ReferralPersonIdSelected { get; init; }
	/// <summary>
	/// This value is read through EmbeddedJsonConverter rather than as a plain array. Because the
	/// property is nullable, an absent value stays null instead of becoming an empty array.
	/// </summary>
	[JsonConverter(typeof(EmbeddedJsonConverter))]
	public ImmutableArray <MatterOptionsJsonCrmPrimarySource>? CrmPrimarySources { get; init; }
	}

public record MatterOptionsJsonCrmPrimarySource
	: JsonRecord <long>
	{
	public string? Source { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (Source);
	}

public record MatterOptionsJsonReferralPersonIdSelected
	: JsonRecord
	{
	public string? ContactName { get; init; }
	public string? ContactId { get; init; }
	public string? Uid { get; init; }
	public ContactReferenceTable? ContactType { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (ContactName);
	}

public record MatterOptionsJsonSoftCostRevenue
	: JsonRecord
	{
	public string? SoftCostRevDesc { get; init; }
	public decimal? SoftCostRevPercentage { get; init; }
	/// <summary>
	/// The description is shown as data and the percentage as a postfix after it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder (Builder).Data.Add (SoftCostRevDesc).Postfix.Add (SoftCostRevPercentage);
	}
