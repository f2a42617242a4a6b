/*
 * Turns each text snippet from the CosmoLex query into one snippet packet when the snippet switch
 * is enabled. The packet carries the snippet's id, code, description and serialized source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class TextSnippetAgent : Agent<TextSnippetJson, Include_Any>
{
	public required Include_TextSnippet Include_TextSnippet { protected get; init; }

	public required Common.CosmoLex.Agents.TextSnippetApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippetJson Input, QueryExtractorInputContext InputContext)
	{
		// The id check runs before the switch check, so a snippet without an id throws even when
		// snippets are disabled.
		string Id = Input.Id ?? throw new NullReferenceException();
		if (!Include_TextSnippet.IsEnabled())
		{
			yield break;
		}
		// Code and description are both required, and a missing one throws.
		Frame<TextSnippetPacket> Packet = new Frame<TextSnippetPacket>()
		{
			Original =
			{
				Id = Id,
				ReferenceCode = Input.Code ?? throw new NullReferenceException(),
				Description = Input.Description ?? throw new NullReferenceException(),
			},
			Source = { Content = Serialize(Input) },
		}.Create();
		yield return Packet;
	}

	protected override IAsyncEnumerable<TextSnippetJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
