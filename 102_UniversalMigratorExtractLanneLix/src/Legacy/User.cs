using App;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LanneLix.Legacy;

/// <summary>
/// A staff user, keyed by the same text id that a client's work user (Matter_User_Work) holds.
/// Lawyers (LawyerUser) are users too, read by a query of their own.
/// </summary>
internal record User : LegacyRecord<string>
{
	public required string Name { get; init; }
	public required string Email { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsEnabled(IsActive).Postfix.Add(Email);

	/// <summary>
	/// The id reads the column of Client.Matter_User_Work, and Email shares Client's email column,
	/// as the lawyer list does with Matter_User_Atty.
	/// </summary>
	protected static User Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseString(StringResources.GetString48()),
			Name = Context.TryParseString(StringResources.GetString114()),
			Email = Context.TryParseString(StringResources.GetString33()),
			IsActive = Context.TryParseBool(StringResources.GetString115()),
		};

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SQL = StringResources.GetString116();

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
