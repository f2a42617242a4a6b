/*
 * Lists practice areas with one unpaged request to the PracticeAreas path, reading the reply as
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
	public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>, IListAsyncArray<PracticeAreaJson>
	{

		/// <summary>
		/// In ResponseJson1 these items come from the reply's MatterTags property.
		/// </summary>
		public Task<ImmutableArray<PracticeAreaJson>> ListAsync(CancellationToken Token)
			=> GetListAsync<ResponseJson1, PracticeAreaJson>(Quotes.PracticeAreas, null, Token);

	}

}
