/*
 * Reads bank account rows from a legacy database into immutable records. ListAsync takes the
 * stored bank account command and the static Parser and hands both to LegacyParser.ListAsync,
 * returning its async stream. Parser fills the record's string Id from the short-name column and
 * each other property from its own column.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal record BankAccount : LegacyRecord<string>
{
	public required string Subject { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required string AccountType { get; init; }
	/// <summary>
	/// The debugger display adds Subject after whatever the base record already contributes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	private static BankAccount Parser(DataReaderParserContext Context) => new ()
	{
		Id = Context.TryParseString(DesStrings.BankAccountShortNameColumn, true)
		,
		ReferenceCode = Context.TryParseString(DesStrings.BankAccountReferenceCodeColumn, true)
		,
		Subject = Context.TryParseString(DesStrings.BankAccountNameColumn, true)
		,
		Description = Context.TryParseString(DesStrings.BankAccountDescriptionColumn, true)
		,
		AccountType = Context.TryParseString(DesStrings.BankAccountAccountTypeColumn, true)
		,
	};
	public static IAsyncEnumerable<BankAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var command = DesCommands.GetBankAccountsCommand;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
	}
}
