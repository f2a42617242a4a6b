/*
 * Base for the agents that read one record type from the legacy database and turn it into
 * destination packets. GetItemsAsync streams every TData row from LegacyDb, and subclasses map
 * each row with the shared static helpers. The helpers build custom-field keys and render property
 * values, set packet status, choose parent tables and resolve users and client entities. The
 * required init properties must be set when the agent is created, and they are readable only from
 * subclasses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve;

internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	//	Properties	

	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required UserCache_ByUserName UsersByUserNames { protected get; init; }

	/// <summary>
	/// Each key pairs a legacy category with one of its fields through Frame.AggregateId, so the
	/// same field name under Client and Supplier yields different keys.
	/// </summary>
	protected static string CustomField_Client_ClientNumber { get; } = Frame.AggregateId(LegacyValues.Category.Client, LegacyValues.Field.Client_ClientNumber) ;
	protected static string CustomField_Supplier_AccountNumber { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_BankAccountsBankAccountNumber);
	protected static string CustomField_Supplier_BsbCode { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_BankAccountsBsbCode);
	protected static string CustomField_Supplier_AccountName { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_BankAccountsAccountName);
	protected static string CustomField_Supplier_FinancialInstitution { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_BankAccountTypesFinancialInstitution);
	protected static string CustomField_Supplier_ReferenceCode { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_ReferenceCode);
	protected static string CustomField_Supplier_TaxFileNumber { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_TaxFileNumber);
	protected static string CustomField_Supplier_BusinessType { get; } = Frame.AggregateId(LegacyValues.Category.Supplier, LegacyValues.Field.Supplier_BusinessType);
	/// <summary>
	/// These pass the legacy category names through unchanged for tagging contacts.
	/// </summary>
	protected static string ContactCategory_Client { get; } = LegacyValues.Category.Client;
	protected static string ContactCategory_Supplier { get; } = LegacyValues.Category.Supplier;

	//	Methods

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		// Rows are streamed as an async sequence rather than loaded at once, and cancellation is
		// passed on to the query.
		return LegacyDb.ListAsync<TData>(Token);
	}

	//	Static methods

	protected static string GetCustomFieldValue(PropertyValueBase Input, PropertyCache Properties,
		PropertyValueCache_ByPropertyBySubject Values)
	{
		// Every typed slot of the value is rendered as a string, and the non-blank renderings are
		// coalesced in the order string, date-time, decimal, long.
		string Result = new[]
		{
			CustomFieldValuePacket.StringValue(Input.StringValue),
			CustomFieldValuePacket.StringValue(Input.DateTimeValue),
			CustomFieldValuePacket.StringValue(Input.DecimalValue),
			CustomFieldValuePacket.StringValue(Input.LongValue),
		}.WhereIsNotBlank().Coalesce();

		// A text picklist stores the chosen option, so when a value record matches this property
		// and string, the raw text is replaced by that value's prefixed id.
		if (Properties.ById.TryGetValue(Input.PropertyId) is { IsPicklist: true, DataType: PropertyDataType.Text } property &&
		    Values.GetValues(Input.PropertyId, Input.StringValue).FirstOrDefault() is { } propertyValue)
		{
			Result = AgentExtensions.GetPropertyValueId(propertyValue.Id);
		}

		return Result;
	}

	protected static PacketStatus GetPacketStatus(bool IsDeleted)
	{
		return IsDeleted ? PacketStatus.Deleted : PacketStatus.OK;
	}

	/// <summary>
	/// Deletion outranks activity: IsDeleted true with IsActive false gives Deleted, not Inactive.
	/// </summary>
	protected static PacketStatus GetPacketStatus(bool IsDeleted, bool IsActive)
	{
		return IsDeleted ? PacketStatus.Deleted : IsActive ? PacketStatus.OK : PacketStatus.Inactive;
	}

	protected static string GetParentType(PropertyType? Input)
	{
		// Clients and suppliers share the contact table, and any other value falls back to its own
		// interpolated text.
		return Input switch
		{
			PropertyType.ClientProperty => MigrationDbContextTables.ContactPacket,
			PropertyType.SupplierProperty => MigrationDbContextTables.ContactPacket,
			PropertyType.MatterProperty => MigrationDbContextTables.MatterPacket,
			PropertyType.FileProperty => MigrationDbContextTables.DocumentFilePacket,
			PropertyType.EmployeeProperty => MigrationDbContextTables.UserPacket,
			_ => $"{Input}",
		};
	}

	protected string GetUserId_ByUserName(string UserName)
	{
		// If no cached user matches, the fallback is the name itself, or the legacy user key when
		// the name is null.
		string Result = UserName ?? LegacyValues.Key.User;

		if (UsersByUserNames.ByIds[UserName].FirstOrDefault() is { } user)
		{
			Result = AgentExtensions.GetUserId(user?.Id);
		}

		return Result;
	}

	protected static long? GetEntity_ByClientId(long ClientId, ClientCache Cache)
	{
		long? Result = null;

		// The result is null both when the client is not cached and when the cached client has no
		// entity.
		if (Cache.ById.TryGetValue(ClientId)?.EntityId is { } entityId)
		{
			Result = entityId;
		}

		return Result;
	}
}
