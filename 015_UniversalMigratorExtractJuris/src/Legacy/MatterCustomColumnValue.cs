using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
	/// <summary>
	/// Legacy matter model that contains the actual values for the custom columns on matters
	///</summary>
	internal record MatterCustomColumnValue : CustomColumnValue<long>
	{
		/// <summary>
		/// Column is used exactly as given as the field name to read.
		/// </summary>
		private static MatterCustomColumnValue Parser(DataReaderParserContext Context, string Table, string Column)
		{
			return new MatterCustomColumnValue()
			{
				Id = Context.TryParseLong("matterpointer"),
				Table = Table,
				Column = Column,
				Value = Context.TryParseString(Column, true)
			};
		}

		/// <summary>
		/// Selects every column of "matters" and keeps only Column from each row, so each call
		/// yields one value per matter for that single column.
		/// </summary>
		public static IAsyncEnumerable<MatterCustomColumnValue> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Column, CancellationToken Token = default(CancellationToken))
		{
			string Query = """
				SELECT *
				FROM "matters"
				""";

			// Table is fixed here to match the FROM clause; it only labels the records.
			string Table = "matters";

            return LegacyParser.ListAsync<MatterCustomColumnValue>(ConnectionString, ConnectionType, context => Parser(context, Table, Column), Query, Token);
		}
	}
}
