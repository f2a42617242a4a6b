/*
 * Streams UTBMS activity rows from the configured query as UtbmsActivity records. ListAsync pairs
 * the query from Configuration with Parser and passes both to __CustomParser, so rows with an Id
 * of 0 never reach the caller. Every field comes from a shared context helper rather than a named
 * column.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal record UtbmsActivity : LegacyRecord<long>
	{
		public required   Boolean       IsSeparator        { get; init; }
		public required   Int64         DisplayOrder       { get; init; }
		public required   String        ReferenceCode      { get; init; }
		public required   DateTime?     Created_At_Utc     { get; init; }
		public required   DateTime?     Updated_At_Utc     { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
			base.GetDebuggerDisplayBuilder( Builder );

		private static UtbmsActivity Parser( DataReaderParserContext Context ) => new()
		{
			Id             = Context.Id()                     ,
			IsSeparator    = Context.IsSeparator()            ,
			DisplayOrder   = Context.Position()               ,
			ReferenceCode  = Context.Code()                   ,
			Created_At_Utc = Context.Created_At_Utc()         ,
			Updated_At_Utc = Context.Updated_At_Utc()
		};
	
		public static IAsyncEnumerable<UtbmsActivity> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			String      Query = Configuration.GetUtbmsActivityQuery();
			return __CustomParser.ListAsync<UtbmsActivity>( ConnectionString, ConnectionType, Parser, Query, Token );
		}
	}
}
