/*
 * Supplies the agent's input by listing every text snippet from the default API client in one
 * call, then yielding them one at a time.
 */
using UniversalMigrator.Connectivity.FirmCentral;
namespace UniversalMigrator.Extract.FirmCentral.Agents;

partial class TextSnippetAgent
{
	protected override async IAsyncEnumerable<TextSnippetJson> GetItemsAsync(CancellationToken Token)
	{
		var ApiClient = ApiClients.DefaultClient;
		// With no default client the sequence is empty rather than an error.
		if (ApiClient is not null)
		{
			var Items = await ApiClient.TextSnippets.ListAsync(Token).DefaultAwait();
			foreach (var Item in Items)
			{
				yield return Item;
			}
		}
	}
}
