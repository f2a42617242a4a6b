/*
 * Streams contact web addresses from the configured query as WebAddress records. The parser reads
 * the raw WebAddressTypeID once, classifies it through WebAddressTypes and stores both values, so
 * an unrecognised code stays visible in WebAddressTypeId. ListAsync routes rows through
 * __CustomParser, which discards records with an Id of 0.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal static class WebAddressTypes
	{
		/// <summary>
		/// Only 1 and 2 are recognised. Any other value, such as 0 or 3, maps to Unknown instead of
		/// throwing.
		/// </summary>
		public static WebAddressType Parse( Int64 Input ) => Input switch
		{
			1 => WebAddressType.Email  ,
			2 => WebAddressType.Website,
			_ => WebAddressType.Unknown
       	};
	}

	internal record WebAddress : LegacyRecord<long>
	{
		public required   WebAddressType  Type              { get; init; }
		public required   Int64           ContactId         { get; init; }
		public required   Int64           WebAddressLabelId { get; init; }
		public required   Int64           WebAddressTypeId  { get; init; }
		public required   Boolean         IsPrimary         { get; init; }
		public required   String          Value             { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
			base.GetDebuggerDisplayBuilder( Builder ).Type.Add( Type ).Data.Add( Value );

		private static WebAddress Parser( DataReaderParserContext Context )
		{
			// The value is read once and reused for both the raw id and the parsed Type, so the
			// two fields always agree.
			Int64             ID   = Context.TryParseLong( "WebAddressTypeID" );
			WebAddressType Type = WebAddressTypes.Parse( ID );

			return new WebAddress
			{
				Id                = Context.Id()                      ,
				WebAddressTypeId  = ID                                ,
				Type              = Type                              ,
				ContactId          = Context.PeopleId()                     ,
				WebAddressLabelId  = Context.TryParseLong( "WebAddressLabelID" ),
				IsPrimary         = Context.IsPrimary()               ,
				Value             = Context.Value()
			};
		}

		public static IAsyncEnumerable<WebAddress> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			String      Query = Configuration.GetWebAddressQuery();
			return __CustomParser.ListAsync<WebAddress>( ConnectionString, ConnectionType, Parser, Query, Token );
		}
	}
}
