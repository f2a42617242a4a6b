using UniversalMigrator.Engine;
using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// Base for agents that read one legacy record type straight from the legacy database (an agent
/// over cached groups lists its own items), with the shared id, table and field kind helpers.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// The agent's own type name, which keeps apart the ids that two agents give one table.
	/// </summary>
	protected string AgentType => GetType().Name;

	/// <summary>
	/// Contacts, matters and users all take the id of their name row; a null id gives empty text.
	/// </summary>
	protected string NameId(long? Id) => $"{Id}";

	protected static string GetOfficeId(long? Id) => $"{Id}";

	protected static string GetCustomFieldDefinitionId(long Id) => $"{Id}";

	protected static string GetCustomFieldValueId((long CustomFieldDefinitionId, long EntityId) Id) => Frame.AggregateId($"{Id.CustomFieldDefinitionId}", $"{Id.EntityId}");

	/// <summary>
	/// An alias is a value of the nickname field, kept apart from the other field values.
	/// </summary>
	protected static string GetContactAliasId(long Id) => Frame.AggregateId(nameof(ContactAlias), $"{Id}");

	protected static string GetNameRelatedNameId((long ParentNameId, long ChildNameId) Id) => Frame.AggregateId(nameof(NameRelatedName), $"{Id.ParentNameId}", $"{Id.ChildNameId}");

	protected static string GetNameRelatedUserId((long ParentNameId, long ChildUserId) Id) => Frame.AggregateId(nameof(NameRelatedUser), $"{Id.ParentNameId}", $"{Id.ChildUserId}");

	/// <summary>
	/// A preset is found by its field, the field's parent table and its text, as the definition
	/// and the value agents both build it.
	/// </summary>
	protected static string GetCustomPresetId(string CustomFieldDefinitionId, string ParentType, string Subject) => Frame.AggregateId(CustomFieldDefinitionId, ParentType, Subject);

	/// <summary>
	/// Contacts, clients and vendors become contacts, matters matters and employees users; other
	/// name types have no table.
	/// </summary>
	protected static string GetTableType(NameType Type) => Type switch
	{
		_ when Type.IsContact() => MigrationDbContextTables.ContactPacket,
		_ when Type.IsMatter() => MigrationDbContextTables.MatterPacket,
		_ when Type.IsUser() => MigrationDbContextTables.UserPacket,
		_ => string.Empty,
	};

	/// <summary>
	/// The table of the name with this id; a name that is not cached has none.
	/// </summary>
	protected static string GetTableType(NameCache Names, long? NameId) => GetTableType(NameId is { } Id && Names.ById.TryGetValue(Id) is { } Name ? Name.Type : NameType.Unknown);

	/// <summary>
	/// A lookup field's values are presets; the other data types take the nearest field kind.
	/// </summary>
	protected static string GetCustomKind(CustomFieldDataTypeCache DataTypes, long? DatatypeId) =>
		(DatatypeId is { } Id && DataTypes.ById.TryGetValue(Id) is { } DataType ? DataType.Datatype : CustomField_DataType.Unknown) switch
		{
			CustomField_DataType.Number => CustomFieldDefinitionPacketKind.Integer,
			CustomField_DataType.Decimal => CustomFieldDefinitionPacketKind.Number,
			CustomField_DataType.Date => CustomFieldDefinitionPacketKind.Date,
			CustomField_DataType.YesNo => CustomFieldDefinitionPacketKind.CheckBox,
			CustomField_DataType.String => CustomFieldDefinitionPacketKind.TextLine,
			CustomField_DataType.Lookup => MigrationDbContextTables.CustomFieldPresetPacket,
			CustomField_DataType.EmailAddress => CustomFieldDefinitionPacketKind.EmailAddress,
			CustomField_DataType.WebAddress => CustomFieldDefinitionPacketKind.WebAddress,
			CustomField_DataType.Text => CustomFieldDefinitionPacketKind.TextArea,
			_ => CustomFieldDefinitionPacketKind.Unknown,
		};

	/// <summary>
	/// The kind of the field with this id, through its data type.
	/// </summary>
	protected static string GetCustomKind(CustomFieldDefinitionCache Definitions, CustomFieldDataTypeCache DataTypes, long CustomFieldDefinitionId) =>
		GetCustomKind(DataTypes, Definitions.ById.TryGetValue(CustomFieldDefinitionId)?.DatatypeId);
}
