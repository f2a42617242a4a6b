/*
 * Enumerates the injected project type cache and yields one matter category frame per type, with
 * no filtering. Each frame uses the type's id as the category id and its name as the subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Turns each project type that the organizations offer into a matter category.
/// </summary>
internal class MatterCategoryAgent : Agent<ProjectTypeJson, Include_MatterCategory>
{
	public required ProjectTypeApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ProjectTypeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return new Frame<MatterCategoryPacket>
		{
			Original =
			{
				Id = $"{Input.Id}",
				Subject = Input.Name.Coalesce(),
			},
			Source =
			{
				Content = Serialize(Input),
			},
		}.Create();
	}

	/// <summary>
	/// The cache itself is the item stream; the token is not passed on to it.
	/// </summary>
	protected override IAsyncEnumerable<ProjectTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
