using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing Contact.</summary>
public class ContactEndpoint : Endpoint<ContactJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<ContactJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<ContactJson>(ContactListPath, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ContactJson> AddAsync(ContactJson Data, CancellationToken Token = default)
		=> InsertThenGetAsync(Data, InsertAsync, GetAsync, Token);

	/// <summary>Adds a new entry, using <paramref name="Data"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Data">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<string> InsertAsync(ContactJson Data, CancellationToken Token = default)
		=> PostJsonAsync<string>(ContactListPath, Data, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ContactJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetJsonAsync<ContactJson>(ContactGetPath + Id, Token);

	/// <summary>Returns data matching the search words provided in
	/// <paramref name="Input"/>, using <paramref name="Token"/>.</summary>
	/// <param name="Input">Search words to find within
	/// the endpoint.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ImmutableArray<ContactJson>> SearchAsync(ContactSearchRequest Input,
		CancellationToken Token = default)
	{
		var search = HttpUtility.UrlEncode(Input.Search);
		var uri = $"{ContactSearchPath}{search}&from=0&size={Input.Count}&includeDeletedRecords={Input.IncludeDeleted}";
		return GetListAsync<ContactJson>(uri, Token);
	}

	/// <summary>Adds a new entry, using <paramref name="Input"/>, only if
	/// the entry doesn't already exist.</summary>
	/// <param name="Input">Data provided for adding a new entry.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public async Task<ContactJson> GetOrAddAsync(ContactJson Input, CancellationToken Token = default)
	{
		ContactJson? result = null;

		var request = new ContactSearchRequest()
		{
			Search = Input.ContactNumber,
			Count = 10,
		};

		var found = (await SearchAsync(request, Token).DefaultAwait()).Where(x => x.ContactNumber == Input.ContactNumber).FirstOrDefault();
		if (found != null)
			result = await GetAsync(found.Id, Token).DefaultAwait();
		else
			result = await AddAsync(Input, Token).DefaultAwait();

		return result;
	}

	/// <summary>Gets the value of the next incremented value.</summary>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<ContactJson> GetNextDisplayNumberAsync(CancellationToken Token = default)
		=> GetFirstAsync<ContactJson>(ContactNextDisplayNumberPath, Token);
}

/// <summary>Represents the fields associated with searching Contact data.</summary>
public record ContactSearchRequest : DisplayRecord, IEquatable<ContactSearchRequest>
{
	/// <summary>Search words to find within the endpoint.</summary>
	public required string Search { get; init; }
	/// <summary>Whether to include deleted records.</summary>
	public bool IncludeDeleted { get; init; } = false;
	/// <summary>The count.</summary>
	public int Count { get; init; }
}
