/*
 * Reads lexicon entries tied to UTBMS activities and streams them through __CustomParser, which
 * skips entries whose Id is 0. Each record is built from the shared lexicon fields of LexiconBase.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal record UtbmsActivityLexicon : LexiconBase
	{
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
			base.GetDebuggerDisplayBuilder( Builder );

		private static UtbmsActivityLexicon Parser( DataReaderParserContext Context ) => new()
		{
			Id      = Context.Id()           ,
			LexiconId    = Context.LexiconId()    ,
			ForItemId    = Context.TryParseLong( "UtbmsActivityID" ),
			Subject      = Context.Label()
		};

		public static IAsyncEnumerable<UtbmsActivityLexicon> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			String      Query = Configuration.GetUtbmsActivityLexiconQuery();
			return __CustomParser.ListAsync<UtbmsActivityLexicon>( ConnectionString, ConnectionType, Parser, Query, Token );
		}
	}
}
