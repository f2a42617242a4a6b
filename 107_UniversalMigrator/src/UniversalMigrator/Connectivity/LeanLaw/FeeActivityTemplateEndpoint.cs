/*
 * Lists fee activity templates with one request to the FeeActivityTemplates path, sending no query
 * parameters and reading the reply as ResponseJson2 before returning the FeeActivityTemplateJson
 * items.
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
	public class FeeActivityTemplateEndpoint : Endpoint<FeeActivityTemplateJson>, IListAsyncArray<FeeActivityTemplateJson>
	{

		/// <summary>
		/// The whole list comes back from one call, with no paging.
		/// </summary>
		public Task<ImmutableArray<FeeActivityTemplateJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson2, FeeActivityTemplateJson>(Quotes.FeeActivityTemplates, null, Token);

	}

}
