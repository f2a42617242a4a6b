/*
 * Reads rows of the cfdispositions table into records that hold an id and a subject, and streams
 * them through LegacyParser, which gets the static Parser delegate and the query text. ToString
 * and PrintMembers replace the record's generated formatting, so the output reads as the type
 * name, then the base members, then "Subject: value", all inside braces.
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
	internal record CustomFieldOptions_Disposition : LegacyRecord<long>
	{
		public required string Subject { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
		}

		/// <summary>
		/// LegacyParser calls this once per row, and the title column becomes Subject. The ! only
		/// suppresses the nullable warning and does not check the value.
		/// </summary>
		private static CustomFieldOptions_Disposition Parser( DataReaderParserContext Context )
		{
			long id = Context.TryParseLong( "id" );
			return new CustomFieldOptions_Disposition()
			{
				Id = id,
				Subject = Context.TryParseString( "title" )!
			};
		}

		public static IAsyncEnumerable<CustomFieldOptions_Disposition> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			// ORDER BY id makes the stream yield records in ascending id order.
			string commandText = "SELECT * FROM `cfdispositions` {sql expr:raw} ORDER BY `id`;";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, commandText, Token );
		}

		public override string ToString( )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "CustomFieldOptions_Disposition" );
			builder.Append( " { " );
			// PrintMembers below always returns true, so a space always comes before the closing
			// brace.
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
			// The comma is added only when the base record printed members, so no separator leads
			// an empty list.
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
