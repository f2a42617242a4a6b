/*
 * Turns each task tag from the cache into one task entry category frame when that include is
 * enabled. The frame keeps the tag's name as its subject and the serialized tag as its source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class TaskEntryCategoryAgent : Agent<TagJson, Include_Any>
{
	public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

	public required TaskTagApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
	{
		// The id is derived through AgentHelpers before the include check, so it runs even when no
		// frame is yielded.
		string id = AgentHelpers.GetTagId(Input.Id);

		if (Include_TaskEntryCategory.IsEnabled())
		{
			Frame<TaskEntryCategoryPacket> received = new ()
			{
				Original = { Id = id, Subject = Input.Name ?? string.Empty },
				Source = { Content = Serialize(Input) },
			};

			var created = received.Create();

			yield return created;
		}

		yield break;
	}

	/// <summary>
	/// The cache is returned directly as the tag stream, without using the token.
	/// </summary>
	protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
