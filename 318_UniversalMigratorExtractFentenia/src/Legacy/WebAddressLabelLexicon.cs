/*
 * Reads lexicon entries for web address labels and streams them through __CustomParser, which
 * drops any entry whose Id is 0. Apart from the column used for ForItemId, it works like
 * UtbmsActivityLexicon.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal record WebAddressLabelLexicon : LexiconBase
	{
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder );

		private static WebAddressLabelLexicon Parser( DataReaderParserContext Context ) => new()
		{
			Id        = Context.Id()                    ,
			LexiconId = Context.LexiconId()             ,
			ForItemId = Context.TryParseLong( "WebAddressLabelID" ),
			Subject   = Context.Label()
		};

		public static IAsyncEnumerable<WebAddressLabelLexicon> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			String      Query = Configuration.GetWebAddressLabelLexiconQuery();
			return __CustomParser.ListAsync<WebAddressLabelLexicon>( ConnectionString, ConnectionType, Parser, Query, Token );
		}
	}
}
