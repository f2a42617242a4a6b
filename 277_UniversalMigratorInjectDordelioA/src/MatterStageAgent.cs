/*
 * Finds or creates a matter stage by title through the default API client. It returns the existing
 * stage when a title matches, or the newly inserted one otherwise, and returns null when no
 * default client is set.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>
/// Inject agent class.
/// </summary>
internal class MatterStageAgent() : Agent<MatterStagePacket, Include_MatterStage>
{
	protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

	protected override async Task<object> InjectItemAsync(Frame<MatterStagePacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		MatterStageJson? InsertedConversion = default;

		if (ApiClients.DefaultClient is not null)
		{
			string Subject = Input.Final.Subject_Computed();
			Input.Final.DisplayOrder_Computed();

			// Fetches every existing stage and reuses the first one whose title text equals the
			// computed subject. The comparison uses string.Equals, which is ordinal and
			// case-sensitive, so "Open" and "open" count as different stages.
			InsertedConversion ??= (await ApiClients.DefaultClient.MatterStages
				.ListAsync()
				.ToListAsync()
			.DefaultAwait())
				.FirstOrDefault(x => x.Title.AsText().Equals(Subject));

			// Inserts a new stage only when no existing title matched, so a repeated subject is
			// not created twice.
			if (InsertedConversion is null)
			{
				MatterStageCommand Command = new MatterStageCommand()
				{
					Title = Subject,
				}.WithMeta(Input);

				InsertedConversion = await ApiClients.DefaultClient.MatterStages
					.InsertAsync(Command)
					.DefaultAwait();
			}
		}

		return InsertedConversion;
	}
}
