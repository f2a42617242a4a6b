using UniversalMigrator.Agents;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// An abstract base class for agents that execute API queries.
/// </summary>
/// <typeparam name="TInput">The input type for the query.</typeparam>
internal abstract class ApiQuery<TInput> : AsyncQuery<TInput>
{
	/// <summary>
	/// Implementations receive a client that is never null, since the base checks for one before
	/// calling.
	/// </summary>
	protected abstract IAsyncEnumerable<TInput> GetValuesAsync(
		ApiClient ApiClient, CancellationToken Token);

	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TInput> GetValuesAsync(CancellationToken Token)
	{
		IAsyncEnumerable<TInput> Result = AsyncEnumerable.Empty<TInput>();
		// With no default client the query yields nothing instead of failing, so an account
		// without a connected client extracts zero records.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Result = GetValuesAsync(ApiClient, Token);
		}
		return Result;
	}
}
