/*
 * Base for extractor agents: it streams every legacy row of TData from LegacyDb and gives
 * subclasses one set of helpers that build the string ids migrated records use to point at one
 * another. Most helpers pass a table name and a legacy id to Frame.PrefixId or Frame.AggregateId,
 * so the same legacy id always yields the same target id. The custom preset helpers return
 * Custom_Preset_None when the id is null. GetMatterFromInvoiceId goes through InvoiceCache and
 * then GetParentType, which reads MatterCache to pick the matter or contact packet for a key
 * field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

/// <summary>
/// Abstract agent whose items are TData rows. It takes no per-run arguments (NoAgentArgs), and its
/// options type must be a reference type.
/// </summary>
abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Dependencies are required and init-only, so an object initializer must set all four when the
	/// agent is built. Only subclasses can read them back.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required UserLoginCache_ByUsername UserLoginCache_ByUsername { protected get; init; }
	public required KeyFieldCache MatterCache { protected get; init; }

	/// <summary>
	/// The id that a reference to no record takes: empty.
	/// </summary>
	protected static string AA_Empty { get; } = string.Empty;

	/// <summary>
	/// Yields rows lazily from the legacy database and passes the token so a cancelled run stops
	/// the read.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
		LegacyDb.ListAsync<TData>(Token: Token);

	protected string GetCustomDefinitionId(string ParentType, string FieldName) =>
		Frame.AggregateId(ParentType, FieldName);

	/// <summary>
	/// With no parent type, the prefix is the DropDown kind alone. Otherwise the parent type is
	/// joined under DropDown, so "Matter" with id 5 is prefixed by AggregateId(DropDown, "Matter")
	/// before the id is added.
	/// </summary>
	protected string GetCustomDefinitionFieldLabelId(string ParentType, long? Id)
	{
		ParentType =
			ParentType.IsNullOrEmpty()
			? CustomFieldDefinitionPacketKind.DropDown
			: Frame.AggregateId(CustomFieldDefinitionPacketKind.DropDown, ParentType);

		return Frame.PrefixId(ParentType, Id);
	}

	protected string GetCustomValueMiscId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.Custom_Value_Misc, Id);

	/// <summary>
	/// Nests the ids: the bill cycle definition id for ParentType becomes the first part and the
	/// legacy id the second. The currency, vendor type, tax return type and type-of-expense helpers
	/// instead build one flat aggregate of three parts.
	/// </summary>
	protected string GetCustomPresetBillCycleId(string ParentType, long? Id) =>
		Id is not null
		? Frame.AggregateId(GetCustomDefinitionId(ParentType, Custom_Matter_BillCycle), $"{Id}")
		: MigrationDbContextTables.Custom_Preset_None;

	protected string GetCustomPresetDepartmentId(string ParentType, long? Id) =>
		Id is not null ?
		Frame.AggregateId(
			GetCustomDefinitionId(ParentType, CustomFieldDefinitionPacketNames.Department),
			$"{Id}"
		)
		: MigrationDbContextTables.Custom_Preset_None;

	protected string GetOfficeId(long? Id) => Frame.PrefixId(MigrationDbContextTables.Office, Id);

	protected string GetCustomPresetCurrencyId(string ParentType, long? Id) =>
		Id is not null
		? Frame.AggregateId(ParentType, CustomFieldDefinitionPacketNames.Currency, $"{Id}")
		: MigrationDbContextTables.Custom_Preset_None;

	protected string GetCustomPresetVendorTypeId(string ParentType, long? Id) =>
		Id is not null
		? Frame.AggregateId(ParentType, Custom_Contact_VendorType, $"{Id}")
		: MigrationDbContextTables.Custom_Preset_None;

	protected string GetCustomPresetTaxReturnTypeId(string ParentType, long? Id) =>
		Id is not null
		? Frame.AggregateId(ParentType, Custom_Contact_TaxReturnType, $"{Id}")
		: MigrationDbContextTables.Custom_Preset_None;

	protected string GetCustomPresetToeId(string ParentType, long? Id) =>
		Id is not null
		? Frame.AggregateId(ParentType, Custom_Contact_Toe, $"{Id}")
		: MigrationDbContextTables.Custom_Preset_None;

	/// <summary>
	/// Falls back to (Custom_Preset_None, 0) when the cache has no ById map or the invoice is not
	/// found. Otherwise it returns the invoice's key field id along with the packet type chosen for
	/// that key field.
	/// </summary>
	protected (string ParentType, long ParentId) GetMatterFromInvoiceId(
		InvoiceCache Cache,
		long? InvoiceId
	)
	{
		// Holds the fallback result so that both exit paths share a single return.
		var x = (ParentType: MigrationDbContextTables.Custom_Preset_None, ParentId: 0L);

		if (Cache.ById?.TryGetValue(InvoiceId, default(Invoice)) is { } FoundInvoice)
			x = (GetParentType(FoundInvoice.KeyFieldId), FoundInvoice.KeyFieldId);

		return x;
	}

	/// <summary>
	/// Defaults to MatterPacket. Only a first cached entry with RecordType.Contact switches the
	/// result to ContactPacket.
	/// </summary>
	protected string GetParentType(long KeyFieldId)
	{
		var x = MigrationDbContextTables.MatterPacket;

		// The first entry under KeyFieldId decides the type, and a null first entry keeps the
		// default.
		if (MatterCache.ByIds[KeyFieldId].FirstOrDefault() is { } Field)
		{
			x = Field.RecordType switch
			{
				RecordType.Matter => MigrationDbContextTables.MatterPacket,
				RecordType.Contact => MigrationDbContextTables.ContactPacket,
				_ => MigrationDbContextTables.MatterPacket,
			};
		}

		return x;
	}

	protected string GetStaticContactCategoryId(string Id) =>
		Frame.PrefixId(MigrationDbContextTables.Static_ContactCategory, Id);

	/// <summary>
	/// Maps a legacy custom field type to the record class it belongs to and the packet kind to
	/// create. Key field types map to KeyField and employee types to User. Unknown and any unlisted
	/// value fall back to (Unknown, TextLine).
	/// </summary>
	protected (FieldClass ParentClass, string AsPacketKindHint) GetCustomFieldDefinitionParentAndKind(
		CustomFieldType Input
	)
	{
		return Input switch
		{
			CustomFieldType.Unknown => (
				FieldClass.Unknown,
				CustomFieldDefinitionPacketKind.TextLine
			),
			CustomFieldType.KeyFieldBool => (
				FieldClass.KeyField,
				CustomFieldDefinitionPacketKind.CheckBox
			),
			CustomFieldType.KeyFieldMisc => (
				FieldClass.KeyField,
				CustomFieldDefinitionPacketKind.TextLine
			),
			CustomFieldType.KeyFieldDate => (
				FieldClass.KeyField,
				CustomFieldDefinitionPacketKind.Date
			),
			CustomFieldType.EmployeeDate => (
				FieldClass.User,
				CustomFieldDefinitionPacketKind.Date
			),
			CustomFieldType.EmployeeBool => (
				FieldClass.User,
				CustomFieldDefinitionPacketKind.CheckBox
			),
			_ => (FieldClass.Unknown, CustomFieldDefinitionPacketKind.TextLine),
		};
	}

	/// <summary>
	/// Takes a non-null id, so the id part is always the number's text.
	/// </summary>
	protected string GetKeyFieldContactId(long Id) =>
		Frame.AggregateId(MigrationDbContextTables.KeyFieldContact, $"{Id}");

	protected string GetActivityTagActivityCodeId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.ActivityTag_ActivityCode, Id);

	protected string GetActivityTagTaskCodeId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.ActivityTag_TaskCode, Id);

	protected string GetTransactionSessionId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.TransactionSession, Id);

	protected string GetTransactionId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.Transaction, Id);

	protected string GetActivityTagCategoryId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.ActivityTag_Category, Id);

	/// <summary>
	/// The address id joins the record id with the address type, so one record can hold one address
	/// per type. A null RecordId interpolates as an empty segment.
	/// </summary>
	protected string GetAddressId((long? RecordId, string Type) Id) =>
		Frame.AggregateId(MigrationDbContextTables.Address, $"{Id.RecordId}", Id.Type);

	protected string GetBankAccountId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.BankAccount, Id);

	protected string GetChartOfAccountId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.ChartOfAccount, Id);

	protected string GetGLTransactionId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.GLTransaction, Id);

	protected string GetInvoiceId(long? Id) => Frame.PrefixId(MigrationDbContextTables.Invoice, Id);

	protected string GetKeyFieldId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.KeyField, Id);

	/// <summary>
	/// Builds from ActivityTag_Category, so a practice area and an activity tag category with the
	/// same legacy id get the same id.
	/// </summary>
	protected string GetPracticeAreaId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.ActivityTag_Category, Id);

	protected string GetTypeOfExpenseId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.TypeOfExpense, Id);

	protected string GetUserId(long? Id) => Frame.PrefixId(MigrationDbContextTables.User, Id);

	protected string GetUserCategoryId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.UserCategory, Id);

	protected string GetVendorId(long? Id) => Frame.PrefixId(MigrationDbContextTables.Vendor, Id);

	protected string GetTypeOfWorkTemplateId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.TypeOfWorkTemplate, Id);

	/// <summary>
	/// Payments are keyed by client and payment id together. Either part that is null becomes an
	/// empty segment.
	/// </summary>
	protected string GetPaymentId((long? ClientId, long? PaymentId) Id) =>
		Frame.AggregateId(
			MigrationDbContextTables.Payment,
			$"{Id.ClientId}",
			$"{Id.PaymentId}"
		);

	protected string GetAPInvoiceId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.APInvoice, Id);

	protected string GetRateClassId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.RateClass, Id);

	protected string GetRateClassCategoryId(long? Id) =>
		Frame.PrefixId(MigrationDbContextTables.RateClassCategory, Id);

	/// <summary>
	/// Scopes the participating entity under RateClass plus ParentType, then prefixes the legacy
	/// id.
	/// </summary>
	protected string GetRateClassParticipatingEntityPacketId(string ParentType, long? Id) =>
		Frame.PrefixId(
			Frame.AggregateId(MigrationDbContextTables.RateClass, ParentType),
			Id
		);

	/// <summary>
	/// Field names used as the second part of custom definition and preset ids, such as in
	/// GetCustomPresetBillCycleId.
	/// </summary>
	protected string Custom_Matter_BillCycle { get; } = MigrationDbContextTables.BillCycle;

	protected string Custom_Matter_InterestRate { get; } = MigrationDbContextTables.InterestRate;

	protected string Custom_Matter_IsBillable { get; } = MigrationDbContextTables.IsBillable;
	protected string Custom_Matter_IsExpenseBillable { get; } = MigrationDbContextTables.IsExpenseBillable;

	protected string Custom_Matter_IsTaxable { get; } = MigrationDbContextTables.Taxable;

	protected string Custom_Matter_PrintStatement { get; } = MigrationDbContextTables.PrintStatement;

	protected string Custom_Contact_TaxReturnType { get; } = MigrationDbContextTables.ReturnType;

	/// <summary>
	/// Same table name as TypeOfExpense. GetCustomPresetToeId builds its ids from it.
	/// </summary>
	protected string Custom_Contact_Toe { get; } = MigrationDbContextTables.TypeOfExpense;

	protected string Custom_Contact_VendorType { get; } = MigrationDbContextTables.VendorType;

	protected string Custom_Contact_DiscountDays { get; } = MigrationDbContextTables.DiscountDays;

	protected string Custom_Contact_DiscountPercent { get; } = MigrationDbContextTables.DiscountPercent;

	protected string Custom_Contact_EINUsed { get; } = MigrationDbContextTables.EINUsed;

	protected string Custom_Contact_PaymentDays { get; } = MigrationDbContextTables.PaymentDays;

	protected string Custom_Contact_Print1Check { get; } = MigrationDbContextTables.Print1Check;

	protected string Custom_Contact_RemitToVendor { get; } = MigrationDbContextTables.RemitToVendor;

	protected string Custom_Contact_W9 { get; } = MigrationDbContextTables.W9;

	/// <summary>
	/// Owner class returned by GetCustomFieldDefinitionParentAndKind.
	/// </summary>
	protected enum FieldClass { Unknown, User, KeyField }
}
