/*
 * Maps a bill row's JSON, keyed by curo_billid, onto an immutable record of dates, amounts and
 * lookups. Every property is nullable, so a column missing from the response leaves its property
 * null instead of failing deserialization.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record ArInvoiceJson : DynamicsBase.AuditBaseJson
{
	#region Members

	readonly DateTimeOffset? _Date;
	[JsonPropertyName("curo_date")]
	public DateTimeOffset? Date { get => _Date; init => _Date = value; }

	readonly DateTimeOffset? _DueAt;
	[JsonPropertyName("curo_duedate")]
	public DateTimeOffset? Due_At { get => _DueAt; init => _DueAt = value; }

	/// <summary>
	/// Amounts come in pairs: the plain column holds the row's own currency value, and the _base
	/// column holds the same amount converted to the organization's base currency.
	/// </summary>
	readonly decimal? _AmountTotal;
	[JsonPropertyName("curo_amount")]
	public decimal? Amount_Total { get => _AmountTotal; init => _AmountTotal = value; }

	readonly decimal? _AmountTotalBase;
	[JsonPropertyName("curo_amount_base")]
	public decimal? Amount_Total_Base { get => _AmountTotalBase; init => _AmountTotalBase = value; }

	/// <summary>
	/// The outstanding balance follows the same pair rule as the total, with curo_balance_base as
	/// its base currency copy.
	/// </summary>
	readonly decimal? _AmountOutstanding;
	[JsonPropertyName("curo_balance")]
	public decimal? Amount_Outstanding { get => _AmountOutstanding; init => _AmountOutstanding = value; }

	readonly decimal? _AmountOutstandingBase;
	[JsonPropertyName("curo_balance_base")]
	public decimal? Amount_Outstanding_Base { get => _AmountOutstandingBase; init => _AmountOutstandingBase = value; }

	readonly string? _Subject;
	[JsonPropertyName("curo_name")]
	public string? Subject { get => _Subject; init => _Subject = value; }

	readonly string? _ClientId;
	[JsonPropertyName("_curo_client_value")]
	public string? Client_Id { get => _ClientId; init => _ClientId = value; }

	readonly string? _ClientType;
	[JsonPropertyName("_curo_client_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Client_Type { get => _ClientType; init => _ClientType = value; }

	/// <summary>
	/// Same lookup pair as the client: the GUID here, the target table name below.
	/// </summary>
	readonly string? _BillingRecipientId;
	[JsonPropertyName("_curo_billingrecipient_value")]
	public string? BillingRecipient_Id { get => _BillingRecipientId; init => _BillingRecipientId = value; }

	readonly string? _BillingRecipientType;
	[JsonPropertyName("_curo_billingrecipient_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? BillingRecipient_Type { get => _BillingRecipientType; init => _BillingRecipientType = value; }

	/// <summary>
	/// Same lookup pair again, for the responsible party.
	/// </summary>
	readonly string? _ResponsiblePartyId;
	[JsonPropertyName("_curo_responsibleparty_value")]
	public string? ResponsibleParty_Id { get => _ResponsiblePartyId; init => _ResponsiblePartyId = value; }

	readonly string? _ResponsiblePartyType;
	[JsonPropertyName("_curo_responsibleparty_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? ResponsibleParty_Type { get => _ResponsiblePartyType; init => _ResponsiblePartyType = value; }

	/// <summary>
	/// Same lookup pair again, linking the bill to its matter.
	/// </summary>
	readonly string? _MatterId;
	[JsonPropertyName("_curo_matterid_value")]
	public string? Matter_Id { get => _MatterId; init => _MatterId = value; }

	readonly string? _MatterType;
	[JsonPropertyName("_curo_matterid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Matter_Type { get => _MatterType; init => _MatterType = value; }

	#endregion
	#region Members

	/// <summary>
	/// Overrides Id only to give it this table's JSON key; the value itself is still stored by the
	/// base.
	/// </summary>
	[JsonPropertyName("curo_billid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	/// <summary>
	/// Returns the base display unchanged, so no bill field is added to the debugger view.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder);

	#endregion
}
