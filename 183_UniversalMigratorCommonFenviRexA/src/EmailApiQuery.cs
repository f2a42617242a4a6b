/*
 * Streams every email record from the API: one linear search is split into pages, those pages are
 * queued under ActionLimit, then flattened into single EmailJson values.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;

using D = CYNOVIA.FenviRex.Endpoint<long, CYNOVIA.FenviRex.EmailJson>;

using System.Runtime.CompilerServices;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class EmailApiQuery : ApiQuery<long, EmailJson>
{
	protected override IAsyncEnumerable<EmailJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		var data = ApiClient.Email.LinearSearchAsync()
			.AsPagesAsync(Token);

		return data
			.WithQueue(ActionLimit)
			.SelectMany();
	}
}
