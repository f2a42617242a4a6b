/*
 * Base class for extractor agents that stream legacy rows of one type from LegacyDb and map them
 * into migration records. Alongside that stream it gives subclasses shared helpers: user ids
 * looked up by user name, audit timestamps moved into the resolved target time zone, status and
 * invoice mapping, and many id builders that combine a fixed prefix with a record key through
 * Frame.PrefixId or Frame.AggregateId. LegacyDb, TargetTimeZone and UsersByUsername are required
 * init properties, so every agent must set all three before any helper that reads them runs.
 */
namespace UniversalMigrator.Extract.PeldaRix.Agents;

using UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Subclasses choose the row type and options type; the agent argument type is fixed to
/// NoAgentArgs.
/// </summary>
internal abstract class Agent<TData, TOptions> : UniversalMigrator.Agents.QueryExtractorAgent<TData, TOptions, UniversalMigrator.Agents.NoAgentArgs>
where TOptions : class
{
	/// <summary>
	/// Source of every row that GetItemsAsync yields.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }

	/// <summary>
	/// Zone that GetCreatedAt and GetUpdatedAt apply to legacy local timestamps.
	/// </summary>
	public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Users indexed by user name; GetUserId is its only reader in this class.
	/// </summary>
	public required UserCache_ByUserName UsersByUsername { protected get; init; }

	/// <summary>
	/// Each object key below is followed by that object's property names, which match the ObjectId
	/// and PropertyId parameters of GetCustomObjectPropertyId.
	/// </summary>
	protected static string CustomObject_Demand { get; } =
		"2";

	protected static string CustomObject_Demand_Date_Demands { get; } =
		"Demand_Date_Demands";

	protected static string CustomObject_Demand_Date_Offers { get; } =
		"Demand_Date_Offers";

	protected static string CustomObject_Demand_Demands { get; } =
		"Demand_Demands";

	protected static string CustomObject_Demand_Demands_Notes { get; } =
		"Demands_Notes";

	protected static string CustomObject_Demand_Offers { get; } =
		"Demand_Offers";

	protected static string CustomObject_Demand_Offers_Notes { get; } =
		"Offers_Notes";

	protected static string CustomObject_Incident { get; } =
		"1";

	protected static string CustomObject_Incident_Carrier_Id { get; } =
		"Carrier_Id";

	protected static string CustomObject_Incident_City { get; } =
		"City";

	/// <summary>
	/// Several objects share the property name Comments, so property ids stay distinct only because
	/// GetCustomObjectPropertyId puts the object definition id in front of the name.
	/// </summary>
	protected static string CustomObject_Incident_Comments { get; } =
		"Comments";

	protected static string CustomObject_Incident_Comp_Rate { get; } =
		"Comp_Rate";

	protected static string CustomObject_Incident_CompensateIndividual { get; } =
		"CompensateIndividual";

	protected static string CustomObject_Incident_County { get; } =
		"County";

	protected static string CustomObject_Incident_Coverage { get; } =
		"Coverage";

	protected static string CustomObject_Incident_Damages { get; } =
		"Damages";

	protected static string CustomObject_Incident_DateNotified { get; } =
		"DateNotified";

	protected static string CustomObject_Incident_IndividualLiability { get; } =
		"IndividualLiability";

	protected static string CustomObject_Incident_InjuryType { get; } =
		"Injury_Type";

	protected static string CustomObject_Incident_JobDuties { get; } =
		"JobDuties";

	protected static string CustomObject_Incident_Liability { get; } =
		"Liability";

	protected static string CustomObject_Incident_PersonNotified { get; } =
		"PersonNotified";

	protected static string CustomObject_Incident_State { get; } =
		"State";

	protected static string CustomObject_Incident_State_Number { get; } =
		"State_Number";

	protected static string CustomObject_Incident_StatementOfLossDate { get; } =
		"StatementOfLossDate";

	protected static string CustomObject_Incident_Street { get; } =
		"Street";

	protected static string CustomObject_Incident_Venue { get; } =
		"Venue";

	protected static string CustomObject_LiensLops { get; } =
		"4";

	protected static string CustomObject_LiensLops_Amount { get; } =
		"Amount";

	protected static string CustomObject_LiensLops_Comments { get; } =
		"Comments";

	protected static string CustomObject_LiensLops_Company_Id { get; } =
		"Company_Id";

	protected static string CustomObject_LiensLops_Description { get; } =
		"Description";

	protected static string CustomObject_LiensLops_Date_Issued { get; } =
		"Date_Issued";

	protected static string CustomObject_LiensLops_Legal_Entity_Id { get; } =
		"Legal_Entity_Id";

	protected static string CustomObject_LiensLops_LienLopType { get; } =
		"LienLopType";

	protected static string CustomObject_Settlement { get; } =
		"3";

	protected static string CustomObject_Settlement_Amount_Paid { get; } =
		"Amount_Paid";

	protected static string CustomObject_Settlement_Close_Settlement_Nbr { get; } =
		"Close_Settlement_Nbr";

	protected static string CustomObject_Settlement_Comments { get; } =
		"Comments";

	protected static string CustomObject_Settlement_Date_Approved { get; } =
		"Date_Approved";

	protected static string CustomObject_Settlement_Date_Check_Mailed { get; } =
		"Date_Check_Mailed";

	protected static string CustomObject_Settlement_Date_Client_Signed { get; } =
		"Date_Client_Signed";

	protected static string CustomObject_Settlement_Date_Closing { get; } =
		"Date_Closing";

	protected static string CustomObject_Settlement_Date_Close_Settlement_Received { get; } =
		"Date_Close_Settlement_Received";

	protected static string CustomObject_Settlement_Date_Document_Received { get; } =
		"Date_Document_Received";

	protected static string CustomObject_Settlement_Date_From_Client { get; } =
		"Date_From_Client";

	protected static string CustomObject_Settlement_Date_Judge_Signed { get; } =
		"Date_Judge_Signed";

	protected static string CustomObject_Settlement_Date_Received { get; } =
		"Date_Received";

	protected static string CustomObject_Settlement_Date_Release_Dismiss { get; } =
		"Date_Release_Dismiss";

	protected static string CustomObject_Settlement_Date_Sent_To_Attorney { get; } =
		"Date_Sent_To_Attorney";

	protected static string CustomObject_Settlement_Date_Sent_To_Client { get; } =
		"Date_Sent_To_Client";

	protected static string CustomObject_Settlement_Date_Sent_To_judge { get; } =
		"Date_Sent_To_judge";

	protected static string CustomObject_Settlement_Date_Settle { get; } =
		"Date_Settle";

	protected static string CustomObject_Settlement_Settlement_Fee { get; } =
		"Settlement_Fee";

	protected static string CustomObject_Settlement_SettelmentType_Id { get; } =
		"SettelmentType_Id";

	protected static string CustomObject_SpeicalDamages { get; } =
		"5";

	protected static string CustomObject_SpeicalDamages_Comments { get; } =
		"Comments";

	protected static string CustomObject_SpeicalDamages_Date_Due { get; } =
		"Date_Due";

	protected static string CustomObject_SpeicalDamages_Date_Sent { get; } =
		"Date_Sent";

	protected static string CustomObject_SpeicalDamages_Date_Service_Begin { get; } =
		"Date_Service_Begin";

	protected static string CustomObject_SpeicalDamages_Date_Service_End { get; } =
		"Date_Service_End";

	protected static string CustomObject_SpeicalDamages_IsAppliedToDeductable { get; } =
		"IsAppliedToDeductable";

	protected static string CustomObject_SpeicalDamages_IsBill { get; } =
		"IsBill";

	protected static string CustomObject_SpeicalDamages_IsIndividual { get; } =
		"IsIndividual";

	protected static string CustomObject_SpeicalDamages_Party_Id { get; } =
		"Party_Id";

	protected static string CustomObject_SpeicalDamages_Provider_Id { get; } =
		"Provider_Id";

	protected static string CustomObject_SpeicalDamages_Special_Type_Id { get; } =
		"Special_Type_Id";

	protected static string CustomObject_SpeicalDamages_Total_Amount { get; } =
		"Total_Amount";

	/// <summary>
	/// Streams all rows of TData from the legacy database as they are read, honouring the
	/// cancellation token, with no filtering at this level.
	/// </summary>
	protected override System.Collections.Generic.IAsyncEnumerable<TData> GetItemsAsync
	(
		System.Threading.CancellationToken Token
	) =>
		LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// Only Deleted maps to a deleted packet; every other status, Billed included, becomes Active.
	/// </summary>
	protected static UniversalMigrator.Storage.PacketStatus GetStatus
	(
		ActivityStatus Input
	)
	{
		var Output =
			Input is ActivityStatus.Deleted
			? UniversalMigrator.Storage.PacketStatus.Deleted
			: UniversalMigrator.Storage.PacketStatus.Active;

		return
			Output;
	}

	/// <summary>
	/// Billed rows get the shared marker for billed work that has no invoice; all other statuses
	/// give null, meaning no invoice link.
	/// </summary>
	protected static string GetInvoiceId
	(
		ActivityStatus Input
	)
	{
		var Output =
			Input is ActivityStatus.Billed
			? UniversalMigrator.Storage.VirtualRecords.Invoice.Billed_But_No_InvoiceId
			: null;

		return
			Output;
	}

	/// <summary>
	/// Looks up the entries stored under this user name and takes the Id of the result of
	/// OnlyOrDefault, giving null when that yields no user.
	/// </summary>
	public long? GetUserId
	(
		string UserName
	)
	{
		var Output =
			UsersByUsername.ByIds[UserName]
				.OnlyOrDefault()
				?.Id;

		return
			Output;
	}

	/// <summary>
	/// A caller-supplied BestUserId wins; only without it is the record's creating user name
	/// resolved. Interpolating a null long gives an empty string, so an unknown user comes back as
	/// "" rather than null, while BestUserId 42 gives "42".
	/// </summary>
	public string GetCreatedBy<T>
	(
		AuditRecord<T> Input,
		long? BestUserId = null
	)
	where T : IEquatable<T>
	{
		var Output =
			BestUserId ??
			GetUserId(Input.Created_By_UserId);

		return
			$"{Output}";
	}

	public string GetUpdatedBy<T>
	(
		AuditRecord<T> Input,
		long? BestUserId = null
	)
	where T : IEquatable<T>
	{
		var Output =
			BestUserId ??
			GetUserId(Input.Created_By_UserId);

		return
			$"{Output}";
	}

	/// <summary>
	/// Passes the legacy local creation time together with the resolved target zone to
	/// WithTimeZone, so the result carries that zone's offset instead of the machine's.
	/// </summary>
	public System.DateTimeOffset? GetCreatedAt<T>
	(
		AuditRecord<T> Input
	)
	where T : IEquatable<T>
	{
		var Output =
			Input.Created_At_Local
				.WithTimeZone(TargetTimeZone.Value);

		return
			Output;
	}

	public System.DateTimeOffset? GetUpdatedAt<T>
	(
		AuditRecord<T> Input
	)
	where T : IEquatable<T>
	{
		var Output =
			Input.Updated_At_Local
				.WithTimeZone(TargetTimeZone.Value);

		return
			Output;
	}

	/// <summary>
	/// Interpolation turns a null Id into an empty string before prefixing, so a null key still
	/// yields a prefixed id rather than null.
	/// </summary>
	protected string GetGroupItem1Id
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("1", $"{Id}");

		return
			Output;
	}

	protected string GetGroupItem2Id
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("2", $"{Id}");

		return
			Output;
	}

	/// <summary>
	/// The column name is upper-cased invariantly, so "Notes" and "NOTES" on screen 7 both
	/// aggregate "7" and "NOTES" into one definition id; a null column name passes null through.
	/// </summary>
	protected static string GetCustomFieldDefinitionId
	(
		long ScreenId,
		string ColumnName
	)
	{
		var ScreenId_Name =
			$"{ScreenId}";

		var ColumnName_Name =
			ColumnName
				?.ToUpperInvariant();

		var Output =
			UniversalMigrator.Storage.Frame
				.AggregateId
				(
					ScreenId_Name,
					ColumnName_Name
				);

		return
			Output;
	}

	/// <summary>
	/// Null legal entity ids give null. An entity found in PromotedContacts is keyed by the id of
	/// the record it was promoted to, so references land on that company contact; any other entity
	/// gets its own legal entity contact id.
	/// </summary>
	protected static string LegalEntityContactId
	(
		long? LegalEntityId,
		LegalEntity_PromotedTo_Company PromotedContacts
	)
	{
		var Id =
			LegalEntityId;

		var Output =
			Id is null
			? null
			:
				PromotedContacts.ById.TryGetValue
				(
					Id.GetValueOrDefault(),
					out var Z1
				)
				? CompanyContactId(Z1.Id)
				: LegalEntityContactId(Id);

		return
			Output;
	}

	private static string LegalEntityContactId
	(
		long? LegalEntityId
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("3", LegalEntityId);

		return
			Output;
	}

	protected static string CompanyContactId
	(
		long? CompanyId
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("Company_Id", CompanyId);

		return
			Output;
	}

	/// <summary>
	/// Looks up both picklist levels, treating a missing id as no subject, drops blank subjects and
	/// joins the rest, so a parent alone gives just its subject and two missing ids give the join
	/// of an empty list.
	/// </summary>
	protected static string GetRole
	(
		PicklistItem1Cache GroupItems,
		PicklistItem2Cache GroupItemChildren,
		long? GroupItemId,
		long? ChildGroupItemId
	)
	{
		var Output =
			new[]
				{
					GroupItems.ById
						.TryGetValue(GroupItemId, null)
						?.Subject,

					GroupItemChildren.ById
						.TryGetValue(ChildGroupItemId, null)
						?.Subject
				}
				.WhereIsNotBlank()
				.JoinSeparator(1);

		return
			Output;
	}

	protected static string GetOfficeId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OFFICE", Id);

		return
			Output;
	}

	public static string GetCustomObjectInstanceId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE", Id);

		return
			Output;
	}

	public static string GetCustomObjectDefinitionId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_DEFINITION", Id);

		return
			Output;
	}

	public static string GetCustomObjectDefinitionId
	(
		string Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_DEFINITION", Id);

		return
			Output;
	}

	/// <summary>
	/// Property ids are nested under the object definition id, so the same property name under
	/// different objects yields different ids.
	/// </summary>
	public static string GetCustomObjectPropertyId
	(
		string ObjectId,
		string PropertyId
	)
	{
		var Object_Definition_ID =
			GetCustomObjectDefinitionId(ObjectId);

		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId(Object_Definition_ID, PropertyId);

		return
			Output;
	}

	/// <summary>
	/// Preset ids for the lien type picklist append the enum value's name to the property id.
	/// </summary>
	public static string GetCustomObjectPropertyPresetId
	(
		string ObjectId,
		string PropertyId,
		LienLopType LienLopType
	)
	{
		var Object_Instance_Property_ID =
			GetCustomObjectPropertyId(ObjectId, PropertyId);

		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId(Object_Instance_Property_ID, $"{LienLopType}");
		return
			Output;
	}

	/// <summary>
	/// Here the picklist type name and the item id are aggregated with the property id; a null Id
	/// contributes an empty string.
	/// </summary>
	public static string GetCustomObjectPropertyPresetId
	(
		string ObjectId,
		string PropertyId,
		PicklistType Type,
		long? Id
	)
	{
		var Object_Instance_Property_ID =
			GetCustomObjectPropertyId(ObjectId, PropertyId);

		var Output =
			UniversalMigrator.Storage.Frame
				.AggregateId
				(
					Object_Instance_Property_ID,
					$"{Type}",
					$"{Id}"
				);

		return
			Output;
	}

	protected static string GetIncidentObjectId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE_1", Id);

		return
			Output;
	}

	protected static string GetSettlementObjectId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE_3", Id);

		return
			Output;
	}

	protected static string GetDemandOffersObjectId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE_2", Id);

		return
			Output;
	}

	protected static string GetSpeicalDamagesObjectId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE_5", Id);

		return
			Output;
	}

	protected static string GetLiensLopsObjectId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OBJECT_INSTANCE_4", Id);

		return
			Output;
	}

	protected static string GetPicklistItem1Id
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("37", Id);

		return
			Output;
	}

	protected static string GetCommunicationId
	(
		long? Id
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("16", Id);

		return
			Output;
	}

	/// <summary>
	/// Unpacks the tuple and forwards to the nullable overload, so both forms build the same id for
	/// the same pair.
	/// </summary>
	protected static string GetMatterCategoryId
	(
		(long Item1, long Item2) Id
	)
	{
		var (X, Y) = Id;

		return
			GetMatterCategoryId
			(
				X,
				Y
			);
	}

	/// <summary>
	/// Parent and child ids are both interpolated, so a null on either side becomes an empty
	/// segment instead of failing.
	/// </summary>
	protected static string GetMatterCategoryId
	(
		long? ParentId,
		long? ChildId
	)
	{
		var Output =
			UniversalMigrator.Storage.Frame
				.PrefixId("OFFICE_TASK_CATEGORY_MAP", $"{ParentId}", $"{ChildId}");

		return
			Output;
	}
}
