using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// The communications that each email attachment belongs to, keyed by attachment id.
/// </summary>
internal class AttachmentToCommunicationCache : LegacyDatabaseLookup<LegacyDatabase, string, string, EmailCommunicationAttachmentLink>
{
	protected override string GetId(EmailCommunicationAttachmentLink Input) => Input.AttachmentId;
	protected override string GetValue(EmailCommunicationAttachmentLink Input) => Input.CommunicationId;

	public async Task<IEnumerable<string>> Get(QueryExtractorInputContext Context, string AttachmentId)
	{
		await WaitForInitializationAsync(Context.Token);
		return ByIds[AttachmentId];
	}
}

/// <summary>
/// The matters that each email communication is filed under, keyed by communication id, each with
/// the table of the record it points at.
/// </summary>
internal class CommunicationToMatterCache : LegacyDatabaseLookup<LegacyDatabase, string, (string MatterId, string MatterTable), EmailCommunicationMatterLink>
{
	protected override string GetId(EmailCommunicationMatterLink Input) => Input.CommunicationId;
	protected override (string MatterId, string MatterTable) GetValue(EmailCommunicationMatterLink Input) => (Input.MatterId, MigrationDbContextTables.MatterPacket);

	public async Task<IEnumerable<(string MatterId, string MatterTable)>> Get(QueryExtractorInputContext Context, string CommunicationId)
	{
		await WaitForInitializationAsync(Context.Token);
		return ByIds[CommunicationId];
	}
}
