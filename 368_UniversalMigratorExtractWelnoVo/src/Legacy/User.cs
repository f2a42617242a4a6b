/*
 * Reads every row of the legacy dbo.[User] table as User records. ListAsync hands a fixed query to
 * LegacyParser.ListAsync, which calls Parser for each row to map columns onto properties. Column
 * names in Parser must match those selected in the query.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

/// <summary>
/// The UserId column fills the inherited Id.
/// </summary>
internal record User : LegacyRecord<string>
{
	required public string TeamId { get; init; }
	
	required public UserKind Kind { get; init; }
	
	required public string FullName { get; init; }
	
	required public string ReferenceCode { get; init; }
	
	required public string Password { get; init; }
	
	required public string Email { get; init; }
	
	required public string Phone1 { get; init; }
	
	required public string Phone1_Extension { get; init; }
	
	required public string Fax { get; init; }
	
	/// <summary>
	/// Adds FullName to what the base debugger display shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder) .Data .Add(FullName);
	
	/// <summary>
	/// Columns are read by name, and the UserType text is turned into a UserKind through
	/// UserKinds.Parse.
	/// </summary>
	private static User Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseString(@"UserId"), 
		TeamId = Context.TryParseString(@"TeamId"), 
		Kind = UserKinds.Parse(Context.TryParseString(@"UserType")), 
		FullName = Context.TryParseString(@"Name"), 
		ReferenceCode = Context.TryParseString(@"Reference"), 
		Password = Context.TryParseString(@"Password"), 
		Email = Context.TryParseString(@"Email"), 
		Phone1 = Context.TryParseString(@"Phone1"), 
		Phone1_Extension = Context.TryParseString(@"Phone1_Ext"), 
		Fax = Context.TryParseString(@"Fax")
	};
	
	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query has no filter, so every row is listed; User and Password are written as
		// delimited identifiers.
		string Query = @"select U.UserId, U.TeamId, U.UserType, U.Name, U.Reference, U.""Password"", U.Email, U.Phone1, U.Phone1_Ext, U.Fax
from dbo.[User] U";
		return LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, Query, Token);
	}
	
	/// <summary>
	/// Callers must still set every required property in an object initializer, as Parser does.
	/// </summary>
	public User()
	{
	}
}
