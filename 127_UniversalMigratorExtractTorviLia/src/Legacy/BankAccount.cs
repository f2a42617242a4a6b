/*
 * Reads the legacy TRUSTACC table into BankAccount records keyed by the TRUSTACCT number. The
 * records are streamed through LegacyParser.ListAsync with Parser as the row mapper. The query has
 * no ORDER BY, so rows arrive in whatever order the database returns them.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.TorviLia.Legacy;
internal record BankAccount
	: LegacyRecord<long>
{
	public required string? Description { get; init; }
	public required string? AccountNumber_1 { get; init; }
	public required string? AccountNumber_2 { get; init; }
	public required string? ReferenceCode { get; init; }
	public required bool IsActive { get; init; }
	public required string? Created_ByUserName { get; init; }
	public required DateOnly? Created_At { get; init; }
	/// <summary>
	/// The debugger display lists the description, both account numbers and the reference code, in
	/// that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(
				(IEnumerable<string?>)[Description, AccountNumber_1, AccountNumber_2, ReferenceCode]
			);
	}
	private static BankAccount Parser(DataReaderParserContext Context)
	{
		return
			new BankAccount
			{
				Id = Context.TryParseLong("TRUSTACCT"),
				Description = Context.TryParseString("DESCR2"),
				AccountNumber_1 = Context.TryParseString("BANK_ACCT1"),
				AccountNumber_2 = Context.TryParseString("BANK_ACCT2"),
				ReferenceCode = Context.TryParseString("REFERENCE"),
				IsActive = Context.TryParseString("INACTIVE").IsBlank(),
				Created_ByUserName = Context.TryParseString("UID"),
				Created_At = Context.ParseDateInt("DATECHANGED"),
			};
	}
	public static IAsyncEnumerable<BankAccount> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default
	)
	{
		var CommandText
			= "SELECT * FROM "
				+ Schema
				+ ".TRUSTACC";
		return
			LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				CommandText,
				Token
			);
	}
}
