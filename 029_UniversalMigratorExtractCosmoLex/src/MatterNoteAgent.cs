/*
 * Maps each note record from the injected note query to one note packet attached to its matter,
 * resolving the creator by user name and the last modifier by full name through two separate user
 * caches.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class MatterNoteAgent : Agent<NoteJson, Include_MatterNote>
{
	public required NoteApiQuery Cache { protected get; init; }
	public required UserApiCache_ByFullName Users_ByFullName { protected get; init; }
	public required UserApiCache_ByUserName Users_ByUserName { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(NoteJson Input, QueryExtractorInputContext InputContext)
	{
		// Two caches are needed because the record names the inserter by user name but the last
		// modifier by full name.
		string InsertedByUserName = GetUserId(Users_ByUserName, Input.InsertByUserName);
		string LastModifiedByFullName = GetUserId(Users_ByFullName, Input.LastModifiedBy);

		var MatterNote = new Frame<NotePacket>
		{
			Original =
			{
				Id = Frame.AggregateId
				(
					MigrationArgs_Universal.SearchDownLocations_TablesAndNav_MatterNote,
					$"{Input.Id}"
				),
				Subject = Input.Subject ?? Throw.Exception_In_Yield<string>(),
				Description = TextMember.FromText(Input.Description),
				Date = new(Input.NoteDate),
				Parent = PolymorphicIds.From(Input.MatterId ?? Throw.Exception_In_Yield<string>(), MigrationDbContextTables.MatterPacket),
				Created =
				{
					At = new(Input.InsertedAt),
					By = PolymorphicIds.FromUser(InsertedByUserName),
				},
				Updated =
				{
					At = new(Input.LastModifiedAt),
					By = PolymorphicIds.FromUser(LastModifiedByFullName),
				},
			},
			Source =
			{
				Content = Agent.Serialize(Input)
			}
		}.Create();
		yield return MatterNote;
	}
	protected override IAsyncEnumerable<NoteJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
