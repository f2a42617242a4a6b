/*
 * Holds eight optional lookup lists read from one JSON object, each an immutable array of a
 * per-item record under a key spelled like its property. Each property writes to a readonly field
 * that only its init accessor sets, so an instance cannot change once built. PrintMembers and
 * ToString replace the record's default text, labelling it MatterFields and listing the arrays in
 * declaration order after anything the base record prints.
 */
using System.Collections.Immutable;
using System.Data.Relational;
using System.Data.Sql;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using EvleNix.Data;

namespace UniversalMigrator.Connectivity.ZolaSuite;


public record MatterFieldsJson() : JsonRecord
{
	// CurrencyList
	private readonly ImmutableArray<MatterCurrencyJson>? __CurrencyList;
	/// <summary>
	/// Null when the JSON key is absent or null, and an empty array when the JSON holds []. Record
	/// equality compares these fields, and ImmutableArray equality compares the underlying array
	/// instance, so two objects whose arrays hold equal items but were built separately are not
	/// equal.
	/// </summary>
	[JsonPropertyName("CurrencyList")]
	public ImmutableArray<MatterCurrencyJson>? CurrencyList { get => __CurrencyList; init { __CurrencyList = value; } }


	// MatterStatusList
	private readonly ImmutableArray<MatterStatusJson>? __MatterStatusList;
	[JsonPropertyName("MatterStatusList")]
	public ImmutableArray<MatterStatusJson>? MatterStatusList { get => __MatterStatusList; init { __MatterStatusList = value; } }


	// LeadStatuses
	private readonly ImmutableArray<LeadStatusJson>? __LeadStatuses;
	[JsonPropertyName("LeadStatuses")]
	public ImmutableArray<LeadStatusJson>? LeadStatuses { get => __LeadStatuses; init { __LeadStatuses = value; } }


	// PrimarySources
	private readonly ImmutableArray<LeadSourceJson>? __PrimarySources;
	[JsonPropertyName("PrimarySources")]
	public ImmutableArray<LeadSourceJson>? PrimarySources { get => __PrimarySources; init { __PrimarySources = value; } }


	// ContactMethods
	private readonly ImmutableArray<ContactMethodJson>? __ContactMethods;
	[JsonPropertyName("ContactMethods")]
	public ImmutableArray<ContactMethodJson>? ContactMethods { get => __ContactMethods; init { __ContactMethods = value; } }


	// BillingTypeList
	private readonly ImmutableArray<MatterBillingTypeJson>? __BillingTypeList;
	[JsonPropertyName("BillingTypeList")]
	public ImmutableArray<MatterBillingTypeJson>? BillingTypeList { get => __BillingTypeList; init { __BillingTypeList = value; } }


	// AppointmentCategoryList
	private readonly ImmutableArray<AppointmentCategoryJson>? __AppointmentCategoryList;
	[JsonPropertyName("AppointmentCategoryList")]
	public ImmutableArray<AppointmentCategoryJson>? AppointmentCategoryList { get => __AppointmentCategoryList; init { __AppointmentCategoryList = value; } }

	// OfficeLocationList
	private readonly ImmutableArray<OfficeLocationJson>? __OfficeLocationList;
	[JsonPropertyName("OfficeLocationList")]
	public ImmutableArray<OfficeLocationJson>? OfficeLocationList { get => __OfficeLocationList; init { __OfficeLocationList = value; } }


	/// <summary>
	/// Replaces the default member listing, so a property added above appears in ToString only if
	/// it is also appended here. It returns true unconditionally, which makes ToString add a space
	/// before the closing brace.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		// True means the base record already wrote members, so a separator must come before
		// CurrencyList.
		if (base.PrintMembers(builder))
		{
			builder.Append(@", ");
		}
		builder.Append(@"CurrencyList");
		builder.Append(@" = ");
		// A null list formats as an empty string through Nullable ToString, so the text reads
		// CurrencyList = with nothing after it.
		builder.Append(this.CurrencyList.ToString());
		builder.Append(@", ");
		builder.Append(@"MatterStatusList");
		builder.Append(@" = ");
		builder.Append(this.MatterStatusList.ToString());
		builder.Append(@", ");
		builder.Append(@"LeadStatuses");
		builder.Append(@" = ");
		builder.Append(this.LeadStatuses.ToString());
		builder.Append(@", ");
		builder.Append(@"PrimarySources");
		builder.Append(@" = ");
		builder.Append(this.PrimarySources.ToString());
		builder.Append(@", ");
		builder.Append(@"ContactMethods");
		builder.Append(@" = ");
		builder.Append(this.ContactMethods.ToString());
		builder.Append(@", ");
		builder.Append(@"BillingTypeList");
		builder.Append(@" = ");
		builder.Append(this.BillingTypeList.ToString());
		builder.Append(@", ");
		builder.Append(@"AppointmentCategoryList");
		builder.Append(@" = ");
		builder.Append(this.AppointmentCategoryList.ToString());
		builder.Append(@", ");
		builder.Append(@"OfficeLocationList");
		builder.Append(@" = ");
		builder.Append(this.OfficeLocationList.ToString());
		return true;
	}

	public override string ToString()
	{
		var builder = new System.Text.StringBuilder();
		// The label drops the Json suffix of the type name. If every list is null and the base
		// prints nothing, the result is MatterFields { CurrencyList = , MatterStatusList = , ...
		// OfficeLocationList = }.
		builder.Append(@"MatterFields");
		builder.Append(@" { ");
		if (this.PrintMembers(builder))
		{
			builder.Append(@" ");
		}
		builder.Append(@"}");
		return builder.ToString();
	}
}
