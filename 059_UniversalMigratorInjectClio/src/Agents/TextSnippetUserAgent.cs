/*
 * Pushes each assigned text snippet to the remote API through a client chosen for the assigned
 * user. The snippet is first looked up among the loaded rows, and a request is built from its
 * whole-word flag, reference code and description. If the frame has no stored result id, the
 * existing remote snippets are searched for one with the same snippet text. An id found this way
 * or parsed from the stored result leads to an update; without one, a new snippet is added.
 */
using Clio.Cli;
using Clio.Cli.Agents;
using Clio.Common;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio;
using UniversalMigrator.Storage;
using System.Text.Json;
using UniversalMigrator.Storage.InMemory;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class TextSnippetUserAgent : Agent<TextSnippetAssignedToEntityPacket,TextSnippetJson, Include_TextSnippetAssignedToUser>
{

	public required TextSnippet_Rows TextSnippets 
	{ 
		[UsedImplicitly] protected get; 
		[UsedImplicitly] init; 
	}

	protected override async Task<TextSnippetJson> InjectItemAsync(Frame<TextSnippetAssignedToEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		TextSnippetJson? ret = null;

		// A snippet id missing from the loaded rows throws the missing-snippet error before any
		// request is sent.
		var Source = TextSnippets.ById.GetOrThrow(Input.Final.TextSnippet.Id,
			FrameExceptions.MissingTextSnippet);


		var Data = new TextSnippetRequest
		{
			Whole_Word = Source.Final.WholeWord,
			Snippet = Source.Final.ReferenceCode,
			Phrase = Source.Final.Description,
		};

		long? ById = null;


		if (ApiClients.BestOrThrow([Input.Final.AssignedTo.Id]) is { } ApiClient)
		{
			if (Input.Result.Id.IsBlank())
			{
				// Every page is loaded before filtering, and the comparison is exact text. The
				// first match wins, and no match leaves ById null, so an add follows.
				ById = (await ApiClient.TextSnippets.AdaptiveSearch.AsPages()
				 .EnumerateItemsAsync().ToListAsync())
				 .Where(x => x.Snippet.AsText().Equals(Data.Snippet!.Value)).FirstOrDefault()?.Id;
			}
			else
			{
				// A stored id that does not parse as a long leaves ById null, which leads to
				// adding a new snippet.
				ById = Input.Result.Id.Parse().AsLong().TryGetValue();
			}

			if (ById is { } Part)
			{
				ret ??= await ApiClient.WithoutCaching.TextSnippets.UpdateItem.WithId(Part).ByData(Data).AsDataOrExceptionAsync();
			}
			else
			{
				ret ??= await ApiClient.WithoutCaching.TextSnippets.AddItem.ByData(Data).AsDataOrExceptionAsync();
			}
		}
		else
		{
			throw new NoValidApiClientException();
		}

		return ret;
	}

}
