using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Caching;

public static class ApiClientExtensions
{
	/// <summary>
	/// Every value of one type, read through the client's export of that type; a type without an
	/// export throws.
	/// </summary>
	public static IAsyncEnumerable<TJson> GetValuesAsync<TJson>(this ApiClient This, CancellationToken Token = default)
		=> (This.TryGetEndpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>()).ListAsync(Token);
}
