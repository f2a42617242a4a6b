/*
 * Supplies matter types to the base dictionary, each keyed by its MatterTypeId. It reads them
 * first from the cached resync package and calls the live query only when that package gives none.
 */
using Nito.AsyncEx;
using X = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterTypes.MatterType;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterTypeCache : AsyncDictionary<string, X>
{
	public required ResyncPackageCache Cache
	{
		protected get;
		init;
	}

	public required MatterTypeQuery Query
	{
		protected get;
		init;
	}

	/// <inheritdoc />
	protected override string GetId(X Input)
	{
		// A matter type with a null id throws instead of being stored under a missing key.
		return Input.MatterTypeId ?? throw new InvalidOperationException();
	}

	/// <inheritdoc />
	protected override async IAsyncEnumerable<X> GetValuesAsync()
	{
		ContentPackage? Data = Cache.Data;
		List<X>?        List = Data?.DeserializeMatterTypes()?.MatterTypes?.MatterType;
		List<X>         Temp = List.EmptyIfNull().ToList();
		// The fallback runs when the package is null, lacks the list, or holds zero entries.
		if (Temp.IsEmpty()) Temp = await Query.ToListAsync().DefaultAwait();

		foreach (X Type in Temp)
			yield return Type;
	}
}
