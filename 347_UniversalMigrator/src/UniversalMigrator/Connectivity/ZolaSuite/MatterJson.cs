/*
 * Carries one matter as read from JSON: its id, number, docket number and names, two dates kept as
 * raw text, numeric references to related records, three flags and free-text notes. Each property
 * is bound to a JSON key of the same spelling and stored in a readonly field that only its init
 * accessor assigns, so an instance is fixed once built. MatterId doubles as the IHasId<long> key
 * for code that works through that interface. PrintMembers and ToString replace the default record
 * text, writing every property in declaration order under the label Matter.
 */
using System.Data.Relational;
using System.Data.Sql;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using EvleNix.Data;

namespace UniversalMigrator.Connectivity.ZolaSuite;




/// <summary>
/// IHasId&lt;long&gt; is implemented explicitly, so Id is reachable only through an interface
/// reference, and callers holding the record itself use MatterId.
/// </summary>
public record MatterJson() : JsonRecord,
	System.Data.IHasId<long>
{
	// MatterId
	private readonly long __MatterId;
	/// <summary>
	/// MatterId is not nullable, so a JSON object without this key still deserializes, with
	/// MatterId left at 0.
	/// </summary>
	[JsonPropertyName("MatterId")]
	public long MatterId { get => this.__MatterId; init => this.__MatterId = value; }
	/// <summary>
	/// The interface key and MatterId are the same value, so any change to how MatterId is filled
	/// also changes identity for code that goes through IHasId.
	/// </summary>
	long System.Data.IHasId<long>.Id => this.MatterId;


	// MatterNumber
	private readonly string __MatterNumber;
	[JsonPropertyName("MatterNumber")]
	public string MatterNumber { get => this.__MatterNumber; init => this.__MatterNumber = value; }


	// MatterCourtDocketNumber
	private readonly string __MatterCourtDocketNumber;
	[JsonPropertyName("MatterCourtDocketNumber")]
	public string MatterCourtDocketNumber { get => this.__MatterCourtDocketNumber; init => this.__MatterCourtDocketNumber = value; }


	// Status
	private readonly string __Status;
	[JsonPropertyName("Status")]
	public string Status { get => this.__Status; init => this.__Status = value; }


	// MatterOpenDate
	private readonly string __MatterOpenDate;
	/// <summary>
	/// Both dates stay as the exact JSON strings with no parsing or format check here, so null,
	/// empty or unusual formats pass through unchanged to whatever reads them.
	/// </summary>
	[JsonPropertyName("MatterOpenDate")]
	public string MatterOpenDate { get => this.__MatterOpenDate; init => this.__MatterOpenDate = value; }


	// MatterClosedDate
	private readonly string __MatterClosedDate;
	[JsonPropertyName("MatterClosedDate")]
	public string MatterClosedDate { get => this.__MatterClosedDate; init => this.__MatterClosedDate = value; }


	// PrimaryClientType
	private readonly PersonOrCompanyType __PrimaryClientType;
	/// <summary>
	/// PrimaryClientType is not nullable, so an absent key leaves its default value rather than
	/// null.
	/// </summary>
	[JsonPropertyName("PrimaryClientType")]
	public PersonOrCompanyType PrimaryClientType { get => this.__PrimaryClientType; init => this.__PrimaryClientType = value; }


	// PrimaryClientId
	private readonly long? __PrimaryClientId;
	/// <summary>
	/// Nullable ids separate a missing or null reference from id 0. PracticeAreaId,
	/// MatterCurrencyId, MatterActiveStatusId and MatterModifiedById lack this and read 0 when
	/// absent.
	/// </summary>
	[JsonPropertyName("PrimaryClientId")]
	public long? PrimaryClientId { get => this.__PrimaryClientId; init => this.__PrimaryClientId = value; }


	// PracticeAreaId
	private readonly long __PracticeAreaId;
	[JsonPropertyName("PracticeAreaId")]
	public long PracticeAreaId { get => this.__PracticeAreaId; init => this.__PracticeAreaId = value; }


	// OfficeLocationId
	private readonly long? __OfficeLocationId;
	[JsonPropertyName("OfficeLocationId")]
	public long? OfficeLocationId { get => this.__OfficeLocationId; init => this.__OfficeLocationId = value; }


	// ManagingAttorneyId
	private readonly long? __ManagingAttorneyId;
	[JsonPropertyName("ManagingAttorneyId")]
	public long? ManagingAttorneyId { get => this.__ManagingAttorneyId; init => this.__ManagingAttorneyId = value; }


	// BillingTypeId
	private readonly long? __BillingTypeId;
	[JsonPropertyName("BillingTypeId")]
	public long? BillingTypeId { get => this.__BillingTypeId; init => this.__BillingTypeId = value; }


	// MatterReferralSourceId
	private readonly long? __MatterReferralSourceId;
	[JsonPropertyName("MatterReferralSourceId")]
	public long? MatterReferralSourceId { get => this.__MatterReferralSourceId; init => this.__MatterReferralSourceId = value; }

	// MatterStatueOfLimitationCategoryId
	private readonly long? __MatterStatueOfLimitationCategoryId;
	/// <summary>
	/// The key is matched by this exact spelling, so altering the attribute text stops this
	/// property from binding.
	/// </summary>
	[JsonPropertyName("MatterStatueOfLimitationCategoryId")]
	public long? MatterStatueOfLimitationCategoryId { get => this.__MatterStatueOfLimitationCategoryId; init => this.__MatterStatueOfLimitationCategoryId = value; }

	// MatterCurrencyId
	private readonly long __MatterCurrencyId;
	/// <summary>
	/// Like PracticeAreaId, this id is a plain long, so a matter with no currency key cannot be
	/// told apart from one whose currency id is 0.
	/// </summary>
	[JsonPropertyName("MatterCurrencyId")]
	public long MatterCurrencyId { get => this.__MatterCurrencyId; init => this.__MatterCurrencyId = value; }


	// MatterActiveStatusId
	private readonly long __MatterActiveStatusId;
	[JsonPropertyName("MatterActiveStatusId")]
	public long MatterActiveStatusId { get => this.__MatterActiveStatusId; init => this.__MatterActiveStatusId = value; }


	// MatterClientGoal
	private readonly string __MatterClientGoal;
	[JsonPropertyName("MatterClientGoal")]
	public string MatterClientGoal { get => this.__MatterClientGoal; init => this.__MatterClientGoal = value; }


	// MatterName
	private readonly string __MatterName;
	[JsonPropertyName("MatterName")]
	public string MatterName { get => this.__MatterName; init => this.__MatterName = value; }


	// MatterDepositId
	private readonly long? __MatterDepositId;
	[JsonPropertyName("MatterDepositId")]
	public long? MatterDepositId { get => this.__MatterDepositId; init => this.__MatterDepositId = value; }


	// OriginatingAttorneyId
	private readonly long? __OriginatingAttorneyId;
	[JsonPropertyName("OriginatingAttorneyId")]
	public long? OriginatingAttorneyId { get => this.__OriginatingAttorneyId; init => this.__OriginatingAttorneyId = value; }


	// MatterModifiedById
	private readonly long __MatterModifiedById;
	[JsonPropertyName("MatterModifiedById")]
	public long MatterModifiedById { get => this.__MatterModifiedById; init => this.__MatterModifiedById = value; }


	// IsLead
	private readonly bool __IsLead;
	/// <summary>
	/// A bool left unset stays false, so for IsLead, IsBillingClient and ChargeInterest a missing
	/// key reads the same as an explicit false.
	/// </summary>
	[JsonPropertyName("IsLead")]
	public bool IsLead { get => this.__IsLead; init => this.__IsLead = value; }


	// BillingAttorneyId
	private readonly long? __BillingAttorneyId;
	[JsonPropertyName("BillingAttorneyId")]
	public long? BillingAttorneyId { get => this.__BillingAttorneyId; init => this.__BillingAttorneyId = value; }


	// InvoiceNote
	private readonly string __InvoiceNote;
	[JsonPropertyName("InvoiceNote")]
	public string InvoiceNote { get => this.__InvoiceNote; init => this.__InvoiceNote = value; }


	// IsBillingClient
	private readonly bool __IsBillingClient;
	[JsonPropertyName("IsBillingClient")]
	public bool IsBillingClient { get => this.__IsBillingClient; init => this.__IsBillingClient = value; }


	// SplitSetId
	private readonly long? __SplitSetId;
	[JsonPropertyName("SplitSetId")]
	public long? SplitSetId { get => this.__SplitSetId; init => this.__SplitSetId = value; }


	// ChargeInterest
	private readonly bool __ChargeInterest;
	[JsonPropertyName("ChargeInterest")]
	public bool ChargeInterest { get => this.__ChargeInterest; init => this.__ChargeInterest = value; }


	// CrmNotes
	private readonly string __CrmNotes;
	[JsonPropertyName("CrmNotes")]
	public string CrmNotes { get => this.__CrmNotes; init => this.__CrmNotes = value; }





	/// <summary>
	/// Overrides the default member listing, so each new property must also be appended here or
	/// ToString will omit it. Properties follow the declaration order above, and the method returns
	/// true unconditionally.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// True means the base record already wrote members, so a separator must come before
		// MatterId.
		if (base.PrintMembers(builder))
		{
			builder.Append(@", ");
		}
		builder.Append(@"MatterId");
		builder.Append(@" = ");
		// Value-type members go through ToString, so MatterId 42 prints as MatterId = 42.
		builder.Append(this.MatterId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterNumber");
		builder.Append(@" = ");
		// Strings are appended directly, and StringBuilder.Append ignores null, so a null
		// MatterNumber prints as MatterNumber = with nothing after it.
		builder.Append(this.MatterNumber);
		builder.Append(@", ");
		builder.Append(@"MatterCourtDocketNumber");
		builder.Append(@" = ");
		builder.Append(this.MatterCourtDocketNumber);
		builder.Append(@", ");
		builder.Append(@"Status");
		builder.Append(@" = ");
		builder.Append(this.Status);
		builder.Append(@", ");
		builder.Append(@"MatterOpenDate");
		builder.Append(@" = ");
		builder.Append(this.MatterOpenDate);
		builder.Append(@", ");
		builder.Append(@"MatterClosedDate");
		builder.Append(@" = ");
		builder.Append(this.MatterClosedDate);
		builder.Append(@", ");
		builder.Append(@"PrimaryClientType");
		builder.Append(@" = ");
		builder.Append(this.PrimaryClientType.ToString());
		builder.Append(@", ");
		builder.Append(@"PrimaryClientId");
		builder.Append(@" = ");
		// A nullable id with no value formats as an empty string, so a null PrimaryClientId reads
		// PrimaryClientId = , while 7 reads PrimaryClientId = 7.
		builder.Append(this.PrimaryClientId.ToString());
		builder.Append(@", ");
		builder.Append(@"PracticeAreaId");
		builder.Append(@" = ");
		builder.Append(this.PracticeAreaId.ToString());
		builder.Append(@", ");
		builder.Append(@"OfficeLocationId");
		builder.Append(@" = ");
		builder.Append(this.OfficeLocationId.ToString());
		builder.Append(@", ");
		builder.Append(@"ManagingAttorneyId");
		builder.Append(@" = ");
		builder.Append(this.ManagingAttorneyId.ToString());
		builder.Append(@", ");
		builder.Append(@"BillingTypeId");
		builder.Append(@" = ");
		builder.Append(this.BillingTypeId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterReferralSourceId");
		builder.Append(@" = ");
		builder.Append(this.MatterReferralSourceId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterStatueOfLimitationCategoryId");
		builder.Append(@" = ");
		builder.Append(this.MatterStatueOfLimitationCategoryId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterCurrencyId");
		builder.Append(@" = ");
		builder.Append(this.MatterCurrencyId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterActiveStatusId");
		builder.Append(@" = ");
		builder.Append(this.MatterActiveStatusId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterClientGoal");
		builder.Append(@" = ");
		builder.Append(this.MatterClientGoal);
		builder.Append(@", ");
		builder.Append(@"MatterName");
		builder.Append(@" = ");
		builder.Append(this.MatterName);
		builder.Append(@", ");
		builder.Append(@"MatterDepositId");
		builder.Append(@" = ");
		builder.Append(this.MatterDepositId.ToString());
		builder.Append(@", ");
		builder.Append(@"OriginatingAttorneyId");
		builder.Append(@" = ");
		builder.Append(this.OriginatingAttorneyId.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterModifiedById");
		builder.Append(@" = ");
		builder.Append(this.MatterModifiedById.ToString());
		builder.Append(@", ");
		builder.Append(@"IsLead");
		builder.Append(@" = ");
		// bool ToString writes True or False.
		builder.Append(this.IsLead.ToString());
		builder.Append(@", ");
		builder.Append(@"BillingAttorneyId");
		builder.Append(@" = ");
		builder.Append(this.BillingAttorneyId.ToString());
		builder.Append(@", ");
		builder.Append(@"InvoiceNote");
		builder.Append(@" = ");
		builder.Append(this.InvoiceNote);
		builder.Append(@", ");
		builder.Append(@"IsBillingClient");
		builder.Append(@" = ");
		builder.Append(this.IsBillingClient.ToString());
		builder.Append(@", ");
		builder.Append(@"SplitSetId");
		builder.Append(@" = ");
		builder.Append(this.SplitSetId.ToString());
		builder.Append(@", ");
		builder.Append(@"ChargeInterest");
		builder.Append(@" = ");
		builder.Append(this.ChargeInterest.ToString());
		builder.Append(@", ");
		builder.Append(@"CrmNotes");
		builder.Append(@" = ");
		builder.Append(this.CrmNotes);
		// No separator follows CrmNotes; ToString supplies the space before the closing brace.
		return true;
	}

	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		// The label is Matter, not the type name. With MatterId 42, null strings and nothing from
		// the base, the text is Matter { MatterId = 42, MatterNumber = , ... CrmNotes = }.
		builder.Append(@"Matter");
		builder.Append(@" { ");
		if (this.PrintMembers(builder))
		{
			builder.Append(@" ");
		}
		builder.Append(@"}");
		return builder.ToString();
	}
}
