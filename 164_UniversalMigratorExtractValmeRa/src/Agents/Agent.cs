/*
 * Shared base for extractor agents that read rows of one type from the legacy database and turn
 * them into migration records. Items are streamed from the injected legacy database. Most static
 * helpers build record ids by chaining PrefixId from a source or category name to one or more
 * keys. The cache-taking overloads first turn a reference code into the cached instance's numeric
 * Id, then prefix that. When the cache has no match, they return the reference code unchanged.
 * Static strings are fixed values rendered once in the legacy database culture, so they can be
 * compared with text stored there.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Extract.ValmeRa.Values;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

internal abstract partial class Agent<
	TData,
	TOptions
> : QueryExtractorAgent<
	TData,
	TOptions,
	NoAgentArgs
> where TOptions : class
{
	#region static fields

	
	/// <summary>
	/// Static members of a generic class are initialised once for each closed TData/TOptions
	/// combination. Each one formats its value with the legacy database culture.
	/// </summary>
	protected static string ContactCategory_Vendor { get; } = Values.ContactCategory_Vendor.ToString(Culture.LegacyDatabase);
	protected static string TaskCategory_Limitation { get; } = Values.TaskCategory_Limitation.ToString(Culture.LegacyDatabase);
	
	protected static string Custom_Matter_GSTApplies { get; } = Custom_Matter_GSTApplies_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_OpposingAttorney_PracticeArea { get; } = Custom_Matter_OpposingAttorney_PracticeArea_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_OpposingAttorney_Phone { get; } = Custom_Matter_OpposingAttorney_Phone_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_OpposingAttorney_PhoneExtension { get; } = Custom_Matter_OpposingAttorney_PhoneExtension_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_OpposingAttorney_FirmName { get; } = Custom_Matter_OpposingAttorney_FirmName_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Vendor_ContactName { get; } = Custom_Vendor_ContactName_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_DestructionDate { get; } = Custom_Matter_DestructionDate_Definition.ToString(Culture.LegacyDatabase);
	protected static string Custom_Matter_TaxProvince { get; } = Custom_Matter_TaxProvince_Definition.ToString(Culture.LegacyDatabase);
	protected static string Billed_NoInvoice { get; } = Billed_NoInvoice_Value.ToString(Culture.LegacyDatabase);
	
	#endregion
	
	#region form fields
	/// <summary>
	/// The required init-only properties must be set when the agent is created. Subclasses can read
	/// them, but outside code can only assign them.
	/// </summary>
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public required LegacyDatabase LegacyDb { protected get; init; } = null!;
	
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; } = null!;

	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	public required GLMasterCache_ByReferenceCode GLMaster { protected get; init; } = null!;
	#endregion
	
	#region methods
	
	/// <summary>
	/// Each subclass extracts the TData rows that the legacy database lists for that type, and the
	/// token cancels the stream.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(
		CancellationToken Token
	) => LegacyDb.ListAsync<TData>(
		Token
	);

	/// <summary>
	/// The long overload casts to long? so both overloads share one prefixing path.
	/// </summary>
	protected static string GetMatterId(long Id) => GetMatterId((long?)Id); 
	protected static string GetMatterId(long? Id)
		=> Clients.ToString().PrefixId(Id);

	protected static string Get_ClientId(string ReferenceCode)
		=> Clients.ToString().PrefixId(ReferenceCode);
	/// <summary>
	/// Only the first cached instance for the reference code is used. Its Id is prefixed as a
	/// matter id.
	/// </summary>
	protected static string GetMatterIdByReferenceCode(
		ClientMatterCache_ByReferenceCode Cache,
		string ReferenceCode
	) => Cache.ByIds[ReferenceCode].FirstOrDefault() is {} Instance
		? GetMatterId(Instance.Id)
		: ReferenceCode;

	
	protected static string GetClientId(string Id)
		=> Clients.ToString().PrefixId(Id);
	protected static string GetCommonNoteId(long Id)
		=> CommonNotes.ToString().PrefixId(Id);
	
	/// <summary>
	/// A null Id becomes 0 through GetValueOrDefault, so null and 0 produce the same contact id.
	/// </summary>
	protected static string GetContactId(long? Id)
		=> GetContactId(Id.GetValueOrDefault());
	protected static string GetContactId(long Id)
		=> GetContactId($"{Id}");
	protected static string GetContactId(string Id)
		=> Contacts.ToString().PrefixId(Id);
	/// <summary>
	/// On a cache miss the reference code is returned as plain text without the Contacts prefix. A
	/// null code gives an empty string.
	/// </summary>
	protected static string GetContactId(
		ContactCache_ByReferenceCode Contacts,
		long? ReferenceCode
	) => Contacts.ByIds[ReferenceCode].FirstOrDefault() is {} Result
		? GetContactId(Result.Id)
		: $"{ReferenceCode}";

	protected static string GetContactCategoryId_Role(long Id)
		=> ContactCategory_Role.ToString().PrefixId(Id);
	protected static string GetContactCategoryId_Role_BySubject(
		ContactCategory_RoleCache_BySubject Cache,
		string Subject
	) => Cache.ByIds[Subject].FirstOrDefault() is {} Instance
		? GetContactCategoryId_Role(Instance.Id)
		: Subject;

	protected static string GetContactCategoryId_Type(long Id)
		=> ContactCategory_Type.ToString().PrefixId(Id);
	protected static string GetContactCategoryId_Type_BySubject(
		ContactCategory_TypeCache_BySubject Cache,
		string Subject
	) => Cache.ByIds[Subject].FirstOrDefault() is {} Instance
		? GetContactCategoryId_Type(Instance.Id)
		: Subject;

	protected static string GetContactCategoryMajorClientId(long Id)
		=> ContactCategory_MajorClient.ToString().PrefixId(Id);
	/// <summary>
	/// The lookup takes one of three paths. A cache hit gives the prefixed major-client id. A miss
	/// where the code equals the common None value maps to NoneId. Any other miss returns the raw
	/// code.
	/// </summary>
	protected static string GetContactCategoryMajorClientId(
		ContactCategoryMajorClientCache_ByReferenceCode Cache,
		string ReferenceCode
	) => Cache.ByIds[ReferenceCode].FirstOrDefault() is {} Instance
		? GetContactCategoryMajorClientId(Instance.Id)
		: ReferenceCode == Source.CommonValues.None
			? Source.CommonValues.NoneId
			: ReferenceCode;

	protected static string GetEntityParticipatingEntityId(long Id)
		=> EntityParticipatingEntity.ToString().PrefixId(Id);
	
	protected static string GetInvoiceId(
		(long? MatterId, string BillNumber) Input
	) => GetInvoiceId(Input.MatterId, Input.BillNumber);
	/// <summary>
	/// The matter id is added before the bill number, so the same bill number under two matters
	/// yields two distinct invoice ids.
	/// </summary>
	protected static string GetInvoiceId(
		long? MatterId,
		string BillNumber
	) => Invoices.ToString().PrefixId(MatterId).PrefixId(BillNumber);

	/// <summary>
	/// Unlike the other helpers, this one adds no table name; the parent type itself is the prefix.
	/// </summary>
	protected static string GetStaticCustomFieldDefinitionId(
		string ParentType,
		string Definition
	) => ParentType.PrefixId(Definition);

	protected static string GetCommonTemplateId(long? Id)
		=> CommonTemplates.ToString().PrefixId(Id);
	/// <summary>
	/// The parent type sits between the table name and the Id, so equal numeric ids under different
	/// parent types stay distinct.
	/// </summary>
	protected static string GetCustomFieldDefinitionId(string ParentType, long Id)
		=> CustomFieldDefinitions.ToString().PrefixId(ParentType).PrefixId(Id);
	protected static string GetCustomFieldValueId(long Id)
		=> CustomFieldValues.ToString().PrefixId(Id);
	protected static string GetExpenseEntryId(long Id)
		=> ExpenseEntry.ToString().PrefixId(Id);
	/// <summary>
	/// nameof turns the GLMaster property's name into the prefix, so renaming that property changes
	/// every GL master id.
	/// </summary>
	protected static string GetGLMasterId(long Id)
		=> nameof(GLMaster).PrefixId(Id);
	protected static string GetGLMasterId(
		GLMasterCache_ByReferenceCode Cache,
		string ReferenceCode
	) => Cache.ByIds[ReferenceCode].FirstOrDefault() is {} Group
		? GetGLMasterId(Group.Id)
		: ReferenceCode;
	/// <summary>
	/// Payment ids use the Invoices prefix with a single Id, unlike GetInvoiceId, which takes a
	/// matter and bill number pair.
	/// </summary>
	protected static string GetPaymentId(long Id)
		=> Invoices.ToString().PrefixId(Id);
	protected static string GetPracticeAreaId(long Id)
		=> PracticeAreas.ToString().PrefixId(Id);
	protected static string GetPracticeAreaId(
		PracticeAreaCache_ByReferenceCode Cache,
		string ReferenceCode
	) => Cache.ByIds[ReferenceCode].FirstOrDefault() is {} Instance
		? GetPracticeAreaId(Instance.Id)
		: ReferenceCode;
	protected static string GetTaskAndCalendarEntryId(long Id)
		=> TaskAndCalendarEntry.ToString().PrefixId(Id);
	protected static string GetTaskAndCalendarEntryTemplateId(long? Id)
		=> TaskAndCalendarEntryTemplates.ToString().PrefixId(Id);
	/// <summary>
	/// The tax type comes first and the code abbreviation second, so the order of the tuple fields
	/// matters.
	/// </summary>
	protected static string GetTaxRegionPresetId((string TaxType, string CodeAbbrev) Id)
		=> TaxRegionPresets.ToString().PrefixId(Id.TaxType).PrefixId(Id.CodeAbbrev);
	protected static string GetTimeEntryId(long Id)
		=> TimeEntry.ToString().PrefixId(Id);
	
	protected static string GetTimeKeeperId(long Id)
		=> TimeKeepers.ToString().PrefixId(Id);
	protected static string GetTimeKeeperId(
		TimeKeeperCache_ByReferenceCode TimeKeepers,
		string ReferenceCode
	) => TimeKeepers.ByIds[ReferenceCode].FirstOrDefault() is {} Instance
		? GetTimeKeeperId(Instance.Id)
		: ReferenceCode;

	/// <summary>
	/// The enum value maps to the packet tables that hold custom fields. All yields both the
	/// contact and matter packets. Contact and Vendor yield only the contact packet, Matter yields
	/// only the matter packet, and any other value yields nothing.
	/// </summary>
	protected static IEnumerable<string> GetCustomFieldParentTypes(
		CustomFieldParentType Input
	)
	{
		if (Input is CustomFieldParentType.All or CustomFieldParentType.Contact or CustomFieldParentType.Vendor)
		{
			yield return MigrationDbContextTables.ContactPacket;
		}
		if (Input is CustomFieldParentType.All or CustomFieldParentType.Matter)
		{
			yield return MigrationDbContextTables.MatterPacket;
		}
	}
	/// <summary>
	/// Edited, Reversal and WriteOff become Deleted. Every other listed status, and any status not
	/// listed, becomes Unbilled.
	/// </summary>
	internal static PacketStatus GetTransactionPacketStatus(TransactionStatus Status)
		=> Status switch
		{
			TransactionStatus.Unbilled => PacketStatus.Unbilled,
			TransactionStatus.Billed => PacketStatus.Unbilled,
			TransactionStatus.PreBilled => PacketStatus.Unbilled,
			TransactionStatus.Edited => PacketStatus.Deleted,
			TransactionStatus.EditedRecord => PacketStatus.Unbilled,
			TransactionStatus.Reversed => PacketStatus.Unbilled,
			TransactionStatus.Reversal => PacketStatus.Deleted,
			TransactionStatus.WriteOff => PacketStatus.Deleted,
			TransactionStatus.WrittenOff => PacketStatus.Unbilled,
			_ => PacketStatus.Unbilled
		};

	/// <summary>
	/// The three trust transaction kinds come from separate source tables, and each gets its own
	/// prefix.
	/// </summary>
	protected static string GetTrustTransaction1Id(long Id) => CheckTransactions.ToString().PrefixId(Id);
	protected static string GetTrustTransaction2Id(long Id) => ChequePrintingTransactions.ToString().PrefixId(Id);
	protected static string GetTrustTransaction3Id(long Id) => DebitMemoTransactions.ToString().PrefixId(Id);

	/// <summary>
	/// The same long to long? forwarding as GetMatterId keeps one formatting path for user ids.
	/// </summary>
	protected static string GetUserId(long Id) => GetUserId((long?)Id);
	protected static string GetUserId(long? Id) => Users.ToString().PrefixId(Id);

	protected static string GetVendorId(long Id)
		=> Vendors.ToString().PrefixId(Id);
	/// <summary>
	/// On a cache miss the vendor reference code is returned unprefixed. On a hit the first cached
	/// instance's Id is used.
	/// </summary>
	protected static string GetVendorId(
		VendorCache_ByReferenceCode Cache,
		string ReferenceCode
	) =>  Cache.ByIds[ReferenceCode].FirstOrDefault() is {} Instance
		? GetVendorId(Instance.Id)
		: ReferenceCode;
	#endregion
}
