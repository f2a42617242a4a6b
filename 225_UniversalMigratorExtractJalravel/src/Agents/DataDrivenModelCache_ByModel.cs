/*
 * Re-keys the definitions held by DataDrivenModelCache by model id, ignoring case, so a lookup
 * finds a model whatever casing the id is given in.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Threading.Tasks;
	
	using global::UniversalMigrator.Extract.Jalravel.Xml;

	internal class DataDrivenModelCache_ByModel : AsyncDictionary<string, DataDrivenModel>
	{
		public required DataDrivenModelCache Cache
		{
			protected get;
			init;
		}

		protected override string GetId(DataDrivenModel Input)
		{
			return Input.Id;
		}
		
		protected override IEqualityComparer<string> GetIdsComparer()
		{
			return StringComparer.InvariantCultureIgnoreCase;
		}

		protected override IAsyncEnumerable<DataDrivenModel> GetValuesAsync()
		{
			// DistinctBy uses the same case-insensitive comparer and keeps the first model per id,
			// so ids such as "Order" and "order" collapse to the first one seen.
			return Cache
				.Select((x) => x.ddModel)
				.DistinctBy((x) => x.Id, (IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
		}
	}
}
