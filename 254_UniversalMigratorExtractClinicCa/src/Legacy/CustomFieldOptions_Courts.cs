/*
 * Turns rows of the `cfcourts` table into CustomFieldOptions_Courts records that hold only an id
 * and a title. ListAsync passes the query text and the static Parser to LegacyParser.ListAsync.
 * ToString with PrintMembers renders each record, and the debugger display adds the title.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ClinicCases.Legacy
{
	internal record CustomFieldOptions_Courts : LegacyRecord<long>
	{
		public required string Subject { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
		}

		private static CustomFieldOptions_Courts Parser( DataReaderParserContext Context )
		{
			// The title column becomes Subject; the ! only suppresses nullable warnings.
			long id = Context.TryParseLong( "id" );
			return new CustomFieldOptions_Courts()
			{
				Id = id,
				Subject = Context.TryParseString( "title" )!
			};
		}

		public static IAsyncEnumerable<CustomFieldOptions_Courts> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			// Rows are requested in ascending id order.
			string commandText = "SELECT * FROM `cfcourts` {sql expr:raw} ORDER BY `id`;";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, commandText, Token );
		}

		public override string ToString( )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "CustomFieldOptions_Courts" );
			builder.Append( " { " );
			if( PrintMembers( builder ) )
			{
				builder.Append( ' ' );
			}

			builder.Append( '}' );

			return builder.ToString();
		}

		[SuppressMessage( "Style", "IDE0079:Remove unnecessary suppression", Justification = "" )]
		[SuppressMessage( "Style", "IDE0025:Use expression body for getter", Justification = "" )]
		protected override bool PrintMembers( StringBuilder builder )
		{
			// For a title of "District" and no base members, this yields
			// "CustomFieldOptions_Courts { Subject: District }".
			if( base.PrintMembers( builder ) )
			{
				builder.Append( ", " );
			}

			builder.Append( "Subject: " );
			builder.Append( this.Subject );
			return true;
		}
	}
}
