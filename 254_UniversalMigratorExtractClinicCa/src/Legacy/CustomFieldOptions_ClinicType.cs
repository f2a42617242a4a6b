/*
 * Reads the `cfclient` table into CustomFieldOptions_ClinicType records that carry an id, a
 * reference code and a title. The static Parser maps one row and is handed, with the query text,
 * to LegacyParser.ListAsync. The ToString and PrintMembers pair formats a record, and the debugger
 * display shows the code and then the title.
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
	internal record CustomFieldOptions_ClinicType : LegacyRecord<long>
	{
		public required string Subject { get; init; }

		public required string ReferenceCode { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add( this.ReferenceCode, this.Subject );
		}

		private static CustomFieldOptions_ClinicType Parser( DataReaderParserContext Context )
		{
			// Subject comes from the title column and ReferenceCode from ref_code. The ! operators
			// do not test for null; they only suppress warnings.
			long id = Context.TryParseLong( "id" );
			return new CustomFieldOptions_ClinicType()
			{
				Id = id,
				ReferenceCode = Context.TryParseString( "ref_code" )!,
				Subject = Context.TryParseString( "title" )!
			};
		}

		public static IAsyncEnumerable<CustomFieldOptions_ClinicType> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			// The table queried is cfclient rather than a name matching the type, and results are
			// ordered by ascending id.
			string commandText = "SELECT * FROM `cfclient` {sql expr:raw} ORDER BY `id`;";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, commandText, Token );
		}

		public override string ToString( )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "CustomFieldOptions_ClinicType" );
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
			// The separator is written only when the base printed something. The method then
			// returns true, so ToString adds a space before the closing brace.
			if( base.PrintMembers( builder ) )
			{
				builder.Append( ", " );
			}

			builder.Append( "Subject: " );
			builder.Append( this.Subject );
			builder.Append( ", " );
			builder.Append( "ReferenceCode: " );
			builder.Append( this.ReferenceCode );
			return true;
		}
	}
}
