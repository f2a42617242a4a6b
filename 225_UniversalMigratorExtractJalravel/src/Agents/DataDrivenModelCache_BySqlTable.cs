namespace UniversalMigrator.Extract.Jalravel.Agents
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Threading.Tasks;
	
	using global::UniversalMigrator.Extract.Jalravel.Xml;

	/// <summary>
	/// Groups data model definitions by database table name, ignoring case; models without a table
	/// give a null key.
	/// </summary>
	internal class DataDrivenModelCache_BySqlTable : AsyncLookup<string, DataDrivenModel>
	{
		public required DataDrivenModelCache Cache
		{
			protected get;
			init;
		}

		protected override string? GetId(DataDrivenModel Input)
		{
			return Input.SqlTable?.Value;
		}
		
		protected override IEqualityComparer<string> GetIdsComparer()
		{
			return StringComparer.InvariantCultureIgnoreCase;
		}

		protected override IAsyncEnumerable<DataDrivenModel> GetValuesAsync()
		{
			// Only the first definition per table, ignoring case, is kept, so each table group
			// holds at most one model.
			return Cache
				.Select((x) => x.ddModel)
				.DistinctBy((x) => x.SqlTable?.Value, (IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);
		}
	}
}
