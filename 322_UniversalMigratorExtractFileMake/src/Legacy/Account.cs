/*
 * Reads every row of the accounts table into Account records. ListAsync hands Parser and the table
 * to LegacyParser.ListAsync, which calls Parser once per row through a DataReaderParserContext.
 * Parser fills the shared audit fields first, then the active flag and the user name and contact
 * id, either of which may be null.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FileMakerPro.Legacy;

/// <summary>
/// One login account, linked to the contact of the person who holds it.
/// </summary>
internal record Account : AuditRecord
{
	public required bool IsActive { get; init; }
	public required string? UserName { get; init; }
	public required string? ContactId { get; init; }

	/// <summary>
	/// The debugger display shows the user name after whatever the base record shows.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(UserName);

	static Account Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(),
		Created_At = Context.Created_At(),
		Updated_At = Context.Updated_At(),
		Created_By = Context.Created_By(),
		Updated_By = Context.Updated_By(),
		IsActive = Context.IsActive(),
		UserName = Context.TryParseString(Accounts.UserName, true),
		ContactId = Context.TryParseString(Accounts.ContactId, true),
	};

	public static IAsyncEnumerable<Account> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Accounts._.Table, Token);
}
