/*
 * Wraps LegacyParser so that each of the record readers here loads its rows the same way.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal static class __CustomParser
	{
		/// <summary>
		/// Filters the lazy stream from ListNormalAsync and drops any record whose Id is 0. The
		/// IHasId constraint is what lets the filter read Id.
		/// </summary>
		public static IAsyncEnumerable<T> ListAsync<T>( String ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, String Query, [EnumeratorCancellation] CancellationToken Token = default ) where T : IHasId<Int64> =>
			ListNormalAsync<T>( ConnectionString, ConnectionType, Parser, Query, Token ).Where( x => x.Id != 0 );

		/// <summary>
		/// This is the unfiltered path: it returns every parsed row, including rows with an Id of
		/// 0.
		/// </summary>
		public static IAsyncEnumerable<T> ListNormalAsync<T>( String ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, String Query, [EnumeratorCancellation] CancellationToken Token = default ) =>
			LegacyParser.ListAsync<T>( ConnectionString, ConnectionType, Parser, Query, Token );
	}
}
