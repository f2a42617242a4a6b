using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Caching;

/// <summary>
/// Every client in full: the client list (closed clients too) gives the ids, and each client's own
/// record is read; a client whose record does not come back is left out.
/// </summary>
public class ContactApiQuery : ApiQuery<ContactJson>
{
	protected override IAsyncEnumerable<ContactJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
		ListAsync(ApiClient.ContactSummaries.ListAsync(Token))
			.Where(x => x.Id.IsNotBlank())
			.Select(x => GetAsync(ApiClient, x.Id, Token))
			.MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests);

	private static async IAsyncEnumerable<ContactJson> GetAsync(ApiClient ApiClient, string Id, CancellationToken Token)
	{
		if (await ApiClient.Contacts(Id).GetAsync(Token).DefaultAwait() is { } Contact)
		{
			yield return Contact;
		}
	}
}

/// <summary>
/// The clients by id, read once.
/// </summary>
public class ContactApiCache : AsyncDictionary<string, ContactJson>.FromQuery<ContactApiQuery>;

/// <summary>
/// Base of the queries that read a list kept under each client.
/// </summary>
public abstract class ContactSubApiQuery<TJson> : ApiQuery<TJson>
{
	public required ContactApiCache Contacts { protected get; init; }

	protected abstract Task<ImmutableArray<TJson>?> GetListAsync(ApiClient ApiClient, string ContactId, CancellationToken Token);

	/// <summary>
	/// Each client's list is read on its own, as many at once as web requests may.
	/// </summary>
	protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
		Contacts.Values
			.Where(x => x.Id.IsNotBlank())
			.Select(x => ListAsync(GetListAsync(ApiClient, x.Id, Token)))
			.MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests);
}

/// <summary>
/// The billing addresses of every client.
/// </summary>
public class ContactBillingAddressApiQuery : ContactSubApiQuery<ContactBillingAddressJson>
{
	protected override Task<ImmutableArray<ContactBillingAddressJson>?> GetListAsync(ApiClient ApiClient, string ContactId, CancellationToken Token) =>
		ApiClient.ContactBillingAddresses(ContactId).ListAsync(Token);
}

/// <summary>
/// The email addresses of every client.
/// </summary>
public class ContactEmailAddressApiQuery : ContactSubApiQuery<ContactEmailAddressJson>
{
	protected override Task<ImmutableArray<ContactEmailAddressJson>?> GetListAsync(ApiClient ApiClient, string ContactId, CancellationToken Token) =>
		ApiClient.ContactEmailAddresses(ContactId).ListAsync(Token);
}

/// <summary>
/// The phone numbers of every client.
/// </summary>
public class ContactPhoneNumberApiQuery : ContactSubApiQuery<ContactPhoneNumberJson>
{
	protected override Task<ImmutableArray<ContactPhoneNumberJson>?> GetListAsync(ApiClient ApiClient, string ContactId, CancellationToken Token) =>
		ApiClient.ContactPhoneNumbers(ContactId).ListAsync(Token);
}

/// <summary>
/// The matters of every client.
/// </summary>
public class MatterApiQuery : ContactSubApiQuery<MatterJson>
{
	protected override Task<ImmutableArray<MatterJson>?> GetListAsync(ApiClient ApiClient, string ContactId, CancellationToken Token) =>
		ApiClient.Matters(ContactId).ListAsync(Token);
}
