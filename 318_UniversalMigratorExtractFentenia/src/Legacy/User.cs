/*
 * Maps each row of the configured user query to an immutable User record and streams the results
 * asynchronously. ListAsync gets the query text from Configuration and passes it, with the private
 * Parser, to __CustomParser, which reads rows lazily and drops any record whose Id is 0. The
 * parser reads each text column by name and turns the numeric IsActive column into a Boolean. It
 * takes the id and both timestamps from shared context helpers.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
	internal record User : LegacyRecord<long>
	{
		public required   String        FirstName      { get; init; }
		public required   String        MiddleName     { get; init; }
		public required   String        LastName       { get; init; }
		public required   String        Initials       { get; init; }
		public required   String        Email          { get; init; }
		public required   String        Phone          { get; init; }
		public required   Boolean       IsActive       { get; init; }
		public required   DateTime?     Created_At_Utc { get; init; }
		public required   DateTime?     Updated_At_Utc { get; init; }

		
		/// <summary>
		/// The debugger text keeps whatever the base record shows. It adds the first and last name
		/// as data and the email as a trailing postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
			base.GetDebuggerDisplayBuilder( Builder ).Data.Add( FirstName, LastName ).Postfix.Add( Email );

		private static User Parser( DataReaderParserContext Context ) => new()
		{
			Id             = Context.Id()                                ,
			FirstName      = Context.TryParseString( "FirstName" , true ),
			MiddleName     = Context.TryParseString( "MiddleName", true ),
			LastName       = Context.TryParseString( "LastName"  , true ),
			Initials       = Context.TryParseString( "Initials"  , true ),
			Email          = Context.TryParseString( "Email"     , true ),
			Phone          = Context.TryParseString( "Phone"     , true ),
			IsActive       = Context.TryParseLong  ( "IsActive"         ).ZeroIsFalse(),
			Created_At_Utc = Context.Created_At_Utc(),
			Updated_At_Utc = Context.Updated_At_Utc()
		};

		public static IAsyncEnumerable<User> ListAsync( String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			String     Query  = Configuration.GetUserQuery();
			return __CustomParser.ListAsync<User>( ConnectionString, ConnectionType, Parser, Query, Token );
		}
	}
}
