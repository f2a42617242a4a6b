using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing PracticeArea.</summary>
public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<PracticeAreaJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<PracticeAreaJson>(ProgramListPath, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<string> InsertAsync(PracticeAreaJson Data, CancellationToken Token = default)
		=> PostJsonAsync<string>(ProgramListPath, Data, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	/// <remarks>Only if this record does not already exist.</remarks>
	public Task<PracticeAreaJson> AddAsync(PracticeAreaJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, GetAsync, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<PracticeAreaJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetJsonAsync<PracticeAreaJson>(ProgramGetPath + Id, Token);
}
