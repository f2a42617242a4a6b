using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
	/// <summary>
	/// Base model for custom column values, containing the table name, column name, and the value itself
	///</summary>
	/// <typeparam name="TKey">
	/// Key type from the source table (e.g. long or string)
	///</typeparam>
	internal record CustomColumnValue<TKey> : LegacyRecord<TKey>
	{
		public required string Table { get; init; }

		public required string Column { get; init; }

		public required string Value { get; init; }

		/// <summary>
		/// Shows the value as "Table.Column" against its value, e.g. "matters.x" and the stored
		/// text.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Table + "." + Column, Value);
		}
	}
}
