/*
 * Streams the notes of every company in the required CompanyApiCache by issuing one note list
 * request per cached company and merging those streams, with the merge concurrency read from
 * AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Connectivity.ZenleVik;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using System;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public class CompanyNoteApiQuery : ApiQuery<Int64, NoteJson>
{
	public required CompanyApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<NoteJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		var Notes = Cache.SafeValues.Select(x => ApiClient.CompanyNote(x.Id).ListAsync()).MergeAsync(() => AgentConcurrency.WebRequests);

		return Notes;
	}
}
