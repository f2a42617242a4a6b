/*
 * Holds one legacy user's id and user name, and streams every row of the users table through the
 * private Parser using LegacyParser.ListAsync.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal record User : LegacyRecord<long>
{
	public required string UserName { get ; init ; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
		base.GetDebuggerDisplayBuilder( Builder ).Data.Add( UserName ) ;

	/// <summary>
	/// Only the id and user-name columns named in LegacyConstants are read; the other columns
	/// returned by select * are ignored.
	/// </summary>
	private static User Parser( DataReaderParserContext Context ) =>
		new User
		{
			Id       = Context.TryParseLong( LegacyConstants.Users_UserId ) ,
			UserName = Context.TryParseString( LegacyConstants.Users_UserName ) ,
		} ;

	public static IAsyncEnumerable<User> ListAsync( string ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default )
	{
		string Command = $"""
		                  select * from {LegacyConstants.Users_Object} ;
		                  """ ;
		return LegacyParser.ListAsync( ConnectionString , ConnectionType , Parser , Command , Token ) ;
	}
}
