/*
 * Loads rows of the `cfcase` table into CustomFieldOptions_CaseType records, each holding an id, a
 * ref_code and a title. ListAsync passes the query and the static Parser to
 * LegacyParser.ListAsync. ToString and PrintMembers turn a record into text, and
 * GetDebuggerDisplayBuilder adds the code and the title to the debugger view.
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
	internal record CustomFieldOptions_CaseType : LegacyRecord<long>
	{
		public required string Subject { get; init; }

		public required string ReferenceCode { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add( this.ReferenceCode, this.Subject );
		}

		private static CustomFieldOptions_CaseType Parser( DataReaderParserContext Context )
		{
			// The title column fills Subject and ref_code fills ReferenceCode. The ! only silences
			// nullable warnings, so a null column value passes through unchanged.
			long id = Context.TryParseLong( "id" );
			return new CustomFieldOptions_CaseType()
			{
				Id = id,
				ReferenceCode = Context.TryParseString( "ref_code" )!,
				Subject = Context.TryParseString( "title" )!
			};
		}

		public static IAsyncEnumerable<CustomFieldOptions_CaseType> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			// ORDER BY id yields the options in ascending id order.
			string commandText = "SELECT * FROM `cfcase` {sql expr:raw} ORDER BY `id`;";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, commandText, Token );
		}

		public override string ToString( )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "CustomFieldOptions_CaseType" );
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
			// With base members present, the output looks like "CustomFieldOptions_CaseType {
			// <base>, Subject: Family, ReferenceCode: FAM }". Without base members, the leading ",
			// " is left out.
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
