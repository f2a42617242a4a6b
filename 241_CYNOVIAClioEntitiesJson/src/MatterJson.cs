/*
 * Immutable record for a matter, keyed by a long id, holding billing settings, dates, status and
 * references to related entities. Custom field values are read and written through a dedicated
 * converter into a dictionary keyed by long. Explicit interface implementations expose single ids
 * so generic code can reach them without knowing this type. Each of those ids is taken from the
 * nested reference object and is null when that reference is absent, except the matter id, which
 * is the record's own Id.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using static System.Text.Json.Serialization.JsonIgnoreCondition;
using static System.Text.Json.Serialization.JsonKnownNamingPolicy;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Entities.Json
{
	public record MatterJson : JsonBase<long, MatterJson>
		, IHasCustomFieldValues
		, IETagIsNotReliable
		, IMatter_Id
		, IContact_Id
		, IFolder_Id
		, IGroup_Id
		, IOriginating_Attorney_Id
		, IPractice_Area_Id
		, IResponsible_Attorney_Id
	{
		public bool Billable { get; init; }

		public BillingMethodType Billing_Method { get; init; }

		public string? Client_Reference { get; init; }

		public string? Display_Number { get; init; }

		public string? Custom_Number { get; init; }

		public long? Number { get; init; }

		public string? Description { get; init; }

		public string? Location { get; init; }

		public string? Maildrop_Address { get; init; }

		public DateTimeOffset? Open_Date { get; init; }

		public DateTimeOffset? Close_Date { get; init; }

		public DateTimeOffset? Pending_Date { get; init; }

		public MatterJsonStatus Status { get; init; }

		/// <summary>
		/// Nullable array: null means the list was not supplied, which differs from an empty list.
		/// </summary>
		public ImmutableArray<IdReferenceJson<long, GroupJson>>? Allowed_Groups { get; init; }

		public ImmutableArray<IdReferenceJson<long, GroupJson>>? Blocked_Groups { get; init; }

		public ImmutableArray<IdReferenceJson<string, TagJson>>? Tags { get; init; }

		/// <summary>
		/// Starts as an empty dictionary, so a matter built without this property gives an empty
		/// map instead of null.
		/// </summary>
		[JsonConverter(typeof(CustomFieldValuesConverter))]
		public ImmutableDictionary<long, CustomFieldValueJson> Custom_Field_Values { get; init; } = ImmutableDictionary<long, CustomFieldValueJson>.Empty;

		public IdReferenceJson<long, ContactJson>? Client { get; init; }

		public IdReferenceJson<long, FolderJson>? Folder { get; init; }

		public IdReferenceJson<long, GroupJson>? Group { get; init; }

		public IdReferenceJson<long, UserJson>? Originating_Attorney { get; init; }

		public IdReferenceJson<long, PracticeAreaJson>? Practice_Area { get; init; }

		public IdReferenceJson<long, UserJson>? Responsible_Attorney { get; init; }

		public IdReferenceJson<long, UserJson>? Responsible_Staff { get; init; }

		public IdReferenceJson<long, MatterStageJson>? Matter_Stage { get; init; }

		public ContingencyFeeJson? Contingency_Fee { get; init; }

		public CustomRateJson? Custom_Rate { get; init; }

		public IdReferenceJson<long, TaskJson>? Statute_of_Limitations { get; init; }

		public ImmutableArray<MatterBillRecipientJson>? Matter_Bill_Recipients { get; init; }

		public ImmutableArray<IdReferenceJson<long, ContactJson>>? Clients { get; init; }

		public ImmutableArray<SplitInvoicePayerJson>? Split_Invoice_Payers { get; init; }

		#region Debugger

		/// <summary>
		/// Extends the base display with the display number and description as data and the status
		/// as a prefix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Display_Number).Data.Add(Description)
			.Prefix.Add(Status);

		#endregion

		#region Diamond Interface Implementations

		/// <summary>
		/// Returns the same dictionary as the public property, so both views always agree.
		/// </summary>
		ImmutableDictionary<long, CustomFieldValueJson> IHasCustomFieldValues.Custom_Field_Values
			=> Custom_Field_Values;

		/// <summary>
		/// Matter id is the record's own Id rather than a nested reference.
		/// </summary>
		long? IMatter_Id.Matter_Id
			=> Id;

		/// <summary>
		/// The contact id comes from the single Client reference, not from the Clients list, and is
		/// null when Client is missing.
		/// </summary>
		long? IContact_Id.Contact_Id
			=> Client?.Id;

		long? IFolder_Id.Folder_Id
			=> Folder?.Id;

		long? IGroup_Id.Group_Id
			=> Group?.Id;

		long? IOriginating_Attorney_Id.Originating_Attorney_Id
			=> Originating_Attorney?.Id;

		long? IResponsible_Attorney_Id.Responsible_Attorney_Id
			=> Responsible_Attorney?.Id;

		long? IPractice_Area_Id.Practice_Area_Id
			=> Practice_Area?.Id;
		#endregion
	}
}
