/*
 * Maps one time-entry row read through the Dynamics Web API onto a C# record. Each property binds
 * a JSON field by its exact name through JsonPropertyName, so a renamed column needs only its
 * attribute changed. Lookup references arrive as pairs: an _value field holding the referenced
 * row's id, and an annotation field naming that row's table. Every property is nullable and
 * init-only, so fields absent from the payload stay null after deserialization.
 */
using System;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public record TimeActivityJson : AuditBaseJson
{
	/// <summary>
	/// Overrides Id only to bind it to this table's own key column; both the getter and the init
	/// accessor pass straight through to the base property.
	/// </summary>
	[JsonPropertyName("curo_billingid")]
	public override string? Id
	{
		get
		{
			return base.Id;
		}
		init
		{
			base.Id = value;
		}
	}

	[JsonPropertyName("curo_date")]
	public DateTimeOffset? Date { get; init; }

	[JsonPropertyName("curo_name")]
	public string? Subject { get; init; }

	[JsonPropertyName("curo_description")]
	public string? Description { get; init; }

	[JsonPropertyName("curo_totaltime")]
	public double? Duration_In_Hours { get; init; }

	[JsonPropertyName("curo_billablehourlyrate")]
	public decimal? HourlyRate { get; init; }

	[JsonPropertyName("curo_billablehourlyrate_base")]
	public decimal? HourlyRate_Base { get; init; }

	[JsonPropertyName("_curo_user_value")]
	public string? User_Id { get; init; }

	/// <summary>
	/// The OData lookuplogicalname annotation gives the logical name of the table that User_Id
	/// points into, and every _Type property below follows the same pattern.
	/// </summary>
	[JsonPropertyName("_curo_user_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? User_Type { get; init; }

	[JsonPropertyName("_curo_timeentrytype_value")]
	public string? TimeActivityTemplate_Id { get; init; }

	[JsonPropertyName("_curo_timeentrytype_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? TimeActivityTemplate_Type { get; init; }

	[JsonPropertyName("_curo_billid_value")]
	public string? Invoice_Id { get; init; }

	[JsonPropertyName("_curo_billid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Invoice_Type { get; init; }

	[JsonPropertyName("_curo_matterid_value")]
	public string? Matter_Id { get; init; }

	[JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Matter_Type { get; init; }

	[JsonPropertyName("_curo_flatfeeservicetype_value")]
	public string? FeeActivityTemplate_Id { get; init; }

	[JsonPropertyName("_curo_flatfeeservicetype_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? FeeActivityTemplate_Type { get; init; }

	[JsonPropertyName("_curo_utbmstaskcode_value")]
	public string? UtbmsTaskCode_Id { get; init; }

	[JsonPropertyName("_curo_utbmstaskcode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? UtbmsTaskCode_Type { get; init; }

	[JsonPropertyName("_curo_utbmsactivitycode_value")]
	public string? UtbmsActivityCode_Id { get; init; }

	[JsonPropertyName("_curo_utbmsactivitycode_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? UtbmsActivityCode_Type { get; init; }

	[JsonPropertyName("curo_amount")]
	public decimal? Amount { get; init; }

	/// <summary>
	/// Each _base property holds the paired money value in the organization's base currency,
	/// separate from the transaction-currency value declared just above it.
	/// </summary>
	[JsonPropertyName("curo_amount_base")]
	public decimal? Amount_Base { get; init; }

	[JsonPropertyName("curo_markupmarkdown")]
	public decimal? Amount_Adjustment { get; init; }

	[JsonPropertyName("curo_markupmarkdown_base")]
	public decimal? Amount_Adjustment_Base { get; init; }

	[JsonPropertyName("curo_adjustedamount")]
	public decimal? Amount_Adjusted { get; init; }

	[JsonPropertyName("curo_adjustedamount_base")]
	public decimal? Amount_Adjusted_Base { get; init; }

	[JsonPropertyName("curo_usedamount")]
	public decimal? Amount_Used { get; init; }

	/// <summary>
	/// Appends Subject after whatever the base builder already produced, so the debugger shows the
	/// entry's name next to the base fields.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}
}
