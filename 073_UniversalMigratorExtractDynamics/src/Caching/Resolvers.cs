using System.Collections.Frozen;
using UniversalMigrator.Common.Dynamics.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using static UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Common.Dynamics.Caching;

/// <summary>
/// The store table each service table's rows are extracted into, e.g. "contact" and "account" to
/// contacts; a table under its list or its item name is found alike.
/// </summary>
public class TableTypeResolver : AsyncInitializer
{
	public required EntityDefinitionCache_ByItemName ByItemName { protected get; init; }

	public required EntityDefinitionCache_ByListName ByListName { protected get; init; }

	protected FrozenDictionary<string, string> DynamicsToUm { get; private set; } = FrozenDictionary<string, string>.Empty;

	private static (string DynamicsType, string UmType)[] GetMap() =>
	[
		(Account, MigrationDbContextTables.ContactPacket),
		(ActivityMimeAttachment, MigrationDbContextTables.DocumentFilePacket),
		(Appointment, MigrationDbContextTables.CalendarEntryPacket),
		(Contact, MigrationDbContextTables.ContactPacket),
		(Email, MigrationDbContextTables.CommunicationPacket),
		(PhoneCall, MigrationDbContextTables.CommunicationPacket),
		(Role, MigrationDbContextTables.UserCategoryPacket),
		(RoleMember, MigrationDbContextTables.UserCategoryParticipatingEntityPacket),
		(SystemUser, MigrationDbContextTables.UserPacket),
		(TaskEntry, MigrationDbContextTables.TaskEntryPacket),
		(Team, MigrationDbContextTables.UserCategoryPacket),
		(TeamMember, MigrationDbContextTables.UserCategoryParticipatingEntityPacket),
	];

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// Each table is known by its item name and by its list name where the service gives one.
		DynamicsToUm = GetMap()
			.SelectMany(x => new[] { x.DynamicsType, ByItemName.ById.TryGetValue(x.DynamicsType)?.Name_List }.WhereIsNotBlank(), (x, Name) => (Name, x.UmType))
			.DistinctBy(x => x.Name, StringComparer.InvariantCultureIgnoreCase)
			.ToFrozenDictionary(x => x.Name, x => x.UmType, StringComparer.InvariantCultureIgnoreCase);
	}

	/// <summary>
	/// The store table of a service table; an unknown table gives an empty text.
	/// </summary>
	public string GetUniversalType(string? DynamicsType)
		=> DynamicsToUm.TryGetValue(DynamicsType.Coalesce(), out var Value) ? Value : string.Empty;
}

/// <summary>
/// The link that opens a row in the service's web page.
/// </summary>
public class UriResolver : AsyncInitializer
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required EntityDefinitionCache_ByListName Tables { protected get; init; }

	/// <summary>
	/// An empty text for a row of a table the client does not read, or without a client.
	/// </summary>
	public string GetViewUri(object? Input)
	{
		var Result = string.Empty;

		if (ApiClients.DefaultClient is ApiClient Client && Input is JsonBase Row && EndpointTables.TypeToTable.TryGetValue(Input.GetType(), out var Table))
		{
			Result = Client.GetViewUri(Row.Id.Coalesce(), Tables.ById.TryGetValue(Table)?.Name_Item ?? Table);
		}

		return Result;
	}
}
