/*
 * Turns each tag read from the tag cache into a single tag frame carrying its id, its name, its
 * serialized JSON and a view URL. Nothing is emitted while Include_Tag is disabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class TagAgent
	: Agent<
		TagJson,
		Include_Any>
{
	public required Include_Tag Include_Tag { protected get; init; }

	public required TagApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		TagJson Input,
		AgentContext InputContext)
	{
		var aggregateId = $"{Input.Id}";

		if (this.Include_Tag.IsEnabled())
			yield return new Frame<TagPacket>
			{
				Original =
				{
					Id = aggregateId,
					Subject = Input.Name ?? Lang.Undefined
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input)
				}
			}.Create<TagPacket>();
	}

	protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
