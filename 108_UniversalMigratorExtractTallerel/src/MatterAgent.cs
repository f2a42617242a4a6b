using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Turns each project into a matter with its client, phase and project type, and links it to its
/// project type's category.
/// </summary>
internal class MatterAgent : Agent<ProjectJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

	public required ProjectApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		var MatterId = $"{Input.Id}";

		if (FlagOptions.IsEnabled(Include_Matter))
		{
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Id = MatterId,
					// Archived projects are kept as archived matters rather than dropped.
					Status = Input.IsArchived ? PacketStatus.Archived : PacketStatus.Active,
					Subject = Input.ProjectName.Coalesce(),
					Description = Input.Description.Coalesce(),
					ClientContact = { Id = $"{Input.Client?.Id}" },
					MatterStage = { Id = $"{Input.PhaseId}" },
					PracticeArea = { Id = $"{Input.ProjectTypeId}" },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}

		if (FlagOptions.IsEnabled(Include_MatterCategoryParticipatingMatter))
		{
			// A project without a type gives a blank category, which CreateIfValid drops.
			var CategoryId = $"{Input.ProjectTypeId}";

			yield return new Frame<MatterCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(CategoryId, MatterId),
					MatterCategory = { Id = CategoryId },
					Participant = { Type = MigrationDbContextTables.MatterPacket, Id = MatterId },
				},
			}.CreateIfValid();
		}
	}

	protected override IAsyncEnumerable<ProjectJson> GetItemsAsync(CancellationToken Token) => Cache;
}
