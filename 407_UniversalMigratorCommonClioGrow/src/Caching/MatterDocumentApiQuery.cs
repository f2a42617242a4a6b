/*
 * Lists the generic document files of each cached matter entry and yields every non-null result as
 * a MatterJson.
 */
namespace UniversalMigrator.Common.ClioGrow.Caching;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Common;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.ClioGrow;

public class MatterDocumentApiQuery : ApiQuery<MatterJson>
{
	public required MatterIdApiCache Cache
	{
		protected get; init;
	}

	/// <summary>
	/// The client that the documents are read and downloaded with: the default one that sign-in chose.
	/// </summary>
	public ApiClient ClioGrowApiClient => ApiClients.DefaultClient ?? throw new InvalidOperationException("No client has signed in.");

	/// <summary>
	/// Requests go through the ApiClient argument, not ClioGrowApiClient, and each whole cache
	/// entry, not its slug, is passed to ListAsync.
	/// </summary>
	protected override async IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// Entries keep cache order, requests share the web-request concurrency limit, and Token
		// reaches only the list step.
		await foreach(var Value in Cache
			.SafeValues
			.ToAsyncEnumerable()
			.ConvertAsync(x => ApiClient.GenericDocumentFile.ListAsync(x), () => UniversalMigrator.Agents.AgentConcurrency.WebRequests, default)
			.WhereIsNotNull()
			.ToQuickListAsync(Token)
			.DefaultAwait())
		{
			yield return Value;
		}
	}
}
