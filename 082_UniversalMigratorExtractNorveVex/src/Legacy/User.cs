using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// A user of the legacy system: a sign-in over one of the contacts, which holds the user's name,
/// e-mail and phones.
/// </summary>
internal record User : LegacyRecord<long>
{
	public required long ContactId { get; init; }
	public required bool IsActive { get; init; }
	public required string UserName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(UserName)
		.Status.IsEnabled(IsActive);

	static User Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Schema.Users.Id),
		ContactId = Context.TryParseLong(Schema.Users.ContactId),
		IsActive = Context.TryParseBool(Schema.Users.IsActive),
		UserName = Context.TryParseString(Schema.Users.UserName, true),
	};

	public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Schema.Users.SelectStatement, Token);
}
