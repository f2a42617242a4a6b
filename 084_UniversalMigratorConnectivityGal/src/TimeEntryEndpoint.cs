using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing TimeEntry.</summary>
public class TimeEntryEndpoint : Endpoint<TimeEntryJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<TimeEntryJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<TimeEntryJson>(TimeEntriesPath, Token);

	/// <summary>Adds entries, using <paramref name="Data"/>, only if
	/// the entries doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<string> InsertAsync(TimeEntryJson Data, CancellationToken Token = default)
		=> BulkAddAsync<TimeEntryJson>(TimeEntriesPath, Data, Token);

	/// <summary>Adds entries, using <paramref name="Data"/>, only if
	/// the entries doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding entries.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<TimeEntryJson> AddAsync(TimeEntryJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, GetAsync, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<TimeEntryJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetFirstAsync<TimeEntryJson>(TimeEntryInsertPath + Id, Token);
}
