using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Bill4Time;

namespace UniversalMigrator.Common.Bill4Time;

/// <summary>
/// Streams every record of one list of the default client, page by page; without a default client
/// the query is empty.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is { } ApiClient)
			await foreach (var Item in GetValuesAsync(ApiClient, Token).WithCancellation(Token).DefaultAwait())
				yield return Item;
	}

	/// <summary>
	/// By default the list of the client's endpoint for the record.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) =>
		ApiClient.GetEndpoint<TJson>() is { } Endpoint ? Endpoint.GetQuery() : AsyncEnumerable.Empty<TJson>();
}

public class UserApiQuery : ApiQuery<UserJson>;

public class ClientApiQuery : ApiQuery<ClientJson>;

public class MatterApiQuery : ApiQuery<MatterJson>;

public class MatterNoteApiQuery : ApiQuery<MatterNoteJson>;

public class TaskEntryApiQuery : ApiQuery<TaskEntryJson>;

public class TimeActivityApiQuery : ApiQuery<TimeActivityJson>;

public class ExpenseActivityApiQuery : ApiQuery<ExpenseActivityJson>;

public class InvoiceApiQuery : ApiQuery<InvoiceJson>;

public class InvoicePaymentApiQuery : ApiQuery<InvoicePaymentJson>;

public class InvoicePaymentAllocationApiQuery : ApiQuery<InvoicePaymentAllocationJson>;

/// <summary>
/// The clients, by id.
/// </summary>
public class ClientApiCache : AsyncDictionary<long, ClientJson>.FromQuery<ClientApiQuery>;

/// <summary>
/// The matters, by id.
/// </summary>
public class MatterApiCache : AsyncDictionary<long, MatterJson>.FromQuery<MatterApiQuery>;

/// <summary>
/// The payment allocations, by id.
/// </summary>
public class InvoicePaymentAllocationApiCache : AsyncDictionary<long, InvoicePaymentAllocationJson>.FromQuery<InvoicePaymentAllocationApiQuery>;

/// <summary>
/// The notes of every client, each client's from its own list.
/// </summary>
public class ClientNoteApiQuery : ApiQuery<ClientNoteJson>
{
	public required ClientApiCache Clients { protected get; init; }

	protected override async IAsyncEnumerable<ClientNoteJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		await foreach (var Client in Clients.WithCancellation(Token).DefaultAwait())
			await foreach (var Note in ApiClient.ClientNotes(Client.Id).GetQuery().WithCancellation(Token).DefaultAwait())
				yield return Note with { ClientId = Client.Id };
	}
}

/// <summary>
/// The practice areas: the distinct matter types that the matters name.
/// </summary>
public class PracticeAreaApiCache : AsyncQuery<string>
{
	public required MatterApiCache Matters { protected get; init; }

	protected override async IAsyncEnumerable<string> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		var Seen = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
		await foreach (var Matter in Matters.WithCancellation(Token).DefaultAwait())
			if (Matter.ProjectType is { } Type && Type.IsNotBlank() && Seen.Add(Type))
				yield return Type;
	}
}

/// <summary>
/// The payment allocations, by the invoice they are applied to.
/// </summary>
public class InvoicePaymentAllocationsByInvoice() : AsyncLookup<long, InvoicePaymentAllocationJson, InvoicePaymentAllocationJson>.FromQuery<InvoicePaymentAllocationApiQuery>()
{
	protected override long GetId(InvoicePaymentAllocationJson Input) => Input.InvoiceId;
}
