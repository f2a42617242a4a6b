using UniversalMigrator.Common.HelloSign.Agents;
using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Common.HelloSign;

/// <summary>
/// Streams every record of one kind through the default client's list endpoint, page by page;
/// nothing without a default client.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// A kind that the client lists through no endpoint fails loudly, so a missing endpoint is not
	/// taken for no data.
	/// </summary>
	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		var Result = AsyncEnumerable.Empty<TJson>();

		if (ApiClients.DefaultClient is { } ApiClient)
		{
			if (ApiClient.TryGetEndpoint<TJson>() is not QueryEndpoint<TJson> Endpoint)
				throw new OperationNotImplementedForTypeException<TJson>();

			Result = Endpoint.GetQuery().AsItems(Token);
		}

		return Result;
	}
}

public class SignatureRequestApiQuery : ApiQuery<SignatureRequestJson>;

public class TemplateApiQuery : ApiQuery<TemplateJson>;
