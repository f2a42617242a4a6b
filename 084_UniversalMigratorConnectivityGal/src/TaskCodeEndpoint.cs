using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing TaskCode.</summary>
public class TaskCodeEndpoint : Endpoint<TaskCodeJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<TaskCodeJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<TaskCodeJson>(TaskCodeListPath, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<string> InsertAsync(TaskCodeJson Data, CancellationToken Token = default)
		=> PostJsonAsync<string>(TaskCodeListPath, Data, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	/// <remarks>Only if this record does not already exist.</remarks>
	public Task<TaskCodeJson> AddAsync(TaskCodeJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, GetAsync, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<TaskCodeJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetJsonAsync<TaskCodeJson>(TaskCodeGetPath + Id, Token);
}
