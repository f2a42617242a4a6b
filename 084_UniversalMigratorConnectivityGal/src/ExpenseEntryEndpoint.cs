using System.Text.Json;


#pragma warning disable XS9030

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing ExpenseEntry.</summary>
public class ExpenseEntryEndpoint : Endpoint
{
	/// <summary>Adds entries, using <paramref name="Data"/>, only if
	/// the entries doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<string> InsertAsync(ExpenseEntryJson Data, CancellationToken Token = default)
		=> BulkAddAsync<ExpenseEntryJson>(ExpenseEntryAddPath, Data, Token);

	/// <summary>Adds entries, using <paramref name="Data"/>, only if
	/// the entries doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding entries.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ExpenseEntryJson> AddAsync(ExpenseEntryJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, GetAsync, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ExpenseEntryJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetFirstAsync<ExpenseEntryJson>(ExpenseEntryInsertPath + Id, Token);
}
