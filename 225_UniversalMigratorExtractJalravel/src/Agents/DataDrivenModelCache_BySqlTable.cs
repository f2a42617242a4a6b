/*
 * Groups the definitions from DataDrivenModelCache by SQL table name, ignoring case, as an async
 * lookup where one table can map to several models.
 */
namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Threading.Tasks;
	
	using global::UniversalMigrator.Extract.Jalravel.Xml;

	internal class DataDrivenModelCache_BySqlTable : AsyncLookup<string, DataDrivenModel>
	{
		public required DataDrivenModelCache Cache
		{
			protected get;
			init;
		}

		protected override string? GetId(DataDrivenModel Input)
		{
			// A model with no SqlTable gives a null key here rather than throwing.
			return Input.SqlTable?.Value;
		}
		
		protected override IEqualityComparer<string> GetIdsComparer()
		{
			return StringComparer.InvariantCultureIgnoreCase;
		}

		protected override IAsyncEnumerable<DataDrivenModel> GetValuesAsync()
		{
			// Every definition is kept, so each table group holds all models for that table.
			return Cache
				.Select((x) => x.ddModel);
		}
	}
}
