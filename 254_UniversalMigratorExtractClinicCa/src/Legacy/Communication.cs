/*
 * Maps rows of the `communication` table into immutable Communication records and renders them as
 * text. ListAsync gives the query text and the static Parser to LegacyParser.ListAsync, which uses
 * Parser as the per-row mapping. Parser reads each column by name through the
 * DataReaderParserContext. ToString and PrintMembers build a "Communication { ... }" string from
 * the base members followed by every property declared here.
 */
using System;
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
	internal record Communication : LegacyRecord<long>
	{
		public required long? Matter_Id { get; init; }

		public required long? Thread_Id { get; init; }

		public required ImmutableArray<string> To { get; init; }

		public required string From { get; init; }

		public required ImmutableArray<string> Cc { get; init; }

		public required string Subject { get; init; }

		public required string Body { get; init; }

		public required DateTime DateSent_At { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Subject);
		}

		/// <summary>
		/// Column names differ from property names: date_sent fills DateSent_At, and the to and cc
		/// columns go through TryParseCsv into arrays. The ! on the string reads only silences
		/// nullable warnings and does not check the value.
		/// </summary>
		private static Communication Parser( DataReaderParserContext Context )
		{
			return new Communication()
			{
				Id = Context.TryParseLong( "id" ),
				Matter_Id = Context.TryParseLong( "matter_id" ),
				Thread_Id = Context.TryParseLong( "thread_id" ),
				To = Context.TryParseCsv( "to" ),
				From = Context.TryParseString( "from" )!,
				Cc = Context.TryParseCsv( "cc" ),
				Subject = Context.TryParseString( "subject" )!,
				Body = Context.TryParseString( "body" )!,
				DateSent_At = Context.TryParseDateTime( "date_sent" )!
			};
		}

		public static IAsyncEnumerable<Communication> ListAsync( string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			// Rows come back in ascending id order. The {sql expr:raw} token is left in the text
			// exactly as it is handed to LegacyParser.
			string commandText = "SELECT * FROM `communication` {sql expr:raw} ORDER BY `id`;";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, commandText, Token );
		}

		public override string ToString( )
		{
			StringBuilder builder = new StringBuilder();
			builder.Append( "Communication" );
			builder.Append( " { " );
			// PrintMembers here always returns true, so a space always comes before the closing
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
			// A ", " goes before Matter_Id only when the base wrote members, so the output never
			// starts with a stray separator. A null Matter_Id or Thread_Id appends nothing, giving
			// for example "Matter_Id: , Thread_Id: 7".
			if( base.PrintMembers( builder ) )
			{
				builder.Append( ", " );
			}

			builder.Append( "Matter_Id: " );
			builder.Append( this.Matter_Id );
			builder.Append( ", " );
			builder.Append( "Thread_Id: " );
			builder.Append( this.Thread_Id );
			builder.Append( ", " );
			builder.Append( "To: " );
			builder.Append( this.To );
			builder.Append( ", " );
			builder.Append( "From: " );
			builder.Append( this.From );
			builder.Append( ", " );
			builder.Append( "Cc: " );
			builder.Append( this.Cc );
			builder.Append( ", " );
			builder.Append( "Subject: " );
			builder.Append( this.Subject );
			builder.Append( ", " );
			builder.Append( "Body: " );
			builder.Append( this.Body );
			builder.Append( ", " );
			builder.Append( "DateSent_At: " );
			builder.Append( this.DateSent_At );
			return true;
		}
	}
}
