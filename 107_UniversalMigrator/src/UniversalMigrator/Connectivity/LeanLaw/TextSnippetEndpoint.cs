/*
 * Lists text snippets with one unpaged request to the TextSnippets path, reading the reply as
 * ResponseJson1.
 */
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using UniversalMigrator.Extensions;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public class TextSnippetEndpoint : Endpoint<TextSnippetJson>, IListAsyncArray<TextSnippetJson>
	{

		/// <summary>
		/// In ResponseJson1 these items come from the reply's Tasks property.
		/// </summary>
		public Task<ImmutableArray<TextSnippetJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson1, TextSnippetJson>(Quotes.TextSnippets, null, Token);

	}

}
