/*
 * Turns each custom object instance into up to two packets, the instance itself and a link tying
 * it to its matter. Each packet has its own include switch, and both carry the same instance id.
 * When both are on, the instance packet is yielded before the link.
 */
namespace UniversalMigrator.Extract.FenviRex.Agents
{
    using CYNOVIA.FenviRex;
    using System.Collections.Generic;
    using System.Search;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Common.FenviRex.Agents;
    using UniversalMigrator.Storage;

internal class MatterCustomObjectInstanceAgent : Agent<MatterCustomObjectInstanceJson, Include_Any>
{
	public required Include_CustomObjectInstance Include_CustomObjectInstance
	{ protected get; init; }

	public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter
	{ protected get; init; }

	public required MatterCustomObjectInstanceApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterCustomObjectInstanceJson Input, QueryExtractorInputContext InputContext)
	{
		// A null id becomes an empty string through interpolation.
		string Id = $"{Input.Id}";

		if (Include_CustomObjectInstance.IsEnabled())
		{
			Frame<CustomObjectInstancePacket> Output2 = new Frame<CustomObjectInstancePacket>()
			{
				Original =
				{
					Id = Id,
					CustomObjectDefinition =
					{
						Id = $"{Input.Links?.DataCollection}",
					},
					Created =
					{
						At = Input.CreatedTimestamp,
					},
					Updated =
					{
						At = Input.ModifiedTimestamp,
					},
				},
				Source =
				{
					Content = Agent<MatterCustomObjectInstanceJson, Include_Any>.Serialize(Input),
				},
			}.Create();
			yield return Output2;
		}

		if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
		{
			// The matter id is taken from the Action link, and a missing link gives an empty
			// string.
			string MatterId = $"{Input.Links?.Action}";

			// The link reuses the instance id both as its own id and as the instance it points to,
			// with the matter packet table as the target type.
			Frame<CustomObjectInstanceRelatedEntityPacket> Output3 = new Frame<CustomObjectInstanceRelatedEntityPacket>()
			{
				Original =
				{
					Id = Id,
					CustomObjectInstance =
					{
						Id = Id,
					},
					RelatedTo =
					{
						Type = MigrationDbContextTables.MatterPacket,
						Id = MatterId,
					},
				},
			}.CreateIfValid();
			yield return Output3;
		}
	}

	protected override IAsyncEnumerable<MatterCustomObjectInstanceJson> GetItemsAsync(CancellationToken Token)
	{
		// The query object is returned directly as the sequence of instances.
		return Cache;
	}
}
}
