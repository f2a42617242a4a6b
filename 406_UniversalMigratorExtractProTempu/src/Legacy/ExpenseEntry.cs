/*
 * Lists expense entries from the legacy LTExpense table as ExpenseEntry records. ListAsync gives a
 * fixed query and Parser to LegacyParser, and Parser maps each row by column position.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProTempus.Legacy;

internal record ExpenseEntry : LegacyRecord<(long, long)>
{
	public required string Contact_Id { get; init; }
	public required string Description { get; init; }
	public required DateTime? ExpenseDate { get; init; }
	public required decimal Amount { get; init; }
	public required string glAccount { get; init; }
	public required string BankAccount { get; init; }
	public required string checkNum { get; init; }
	/// <summary>
	/// The part of the amount not yet billed; the query gives no column for it, so it stays zero.
	/// </summary>
	public decimal Balance { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Debugger text shows the description, with the contact id added after it.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description).Postfix.Add(Contact_Id);
	}

	static ExpenseEntry Parser(global::System.Data.DataReaderParserContext Context)
	{
		return new ExpenseEntry
		{
			Id = (Context.TryParseLong(0), Context.TryParseLong(1)),
			Contact_Id = Context.TryParseString(2, true),
			Description = Context.TryParseString(3, true),
			ExpenseDate = Context.TryParseDateTime(4).OldIsNull(default(DateTime?)),
			Amount = Context.TryParseDecimal(5),
			glAccount = Context.TryParseString(6, true),
			BankAccount = Context.TryParseString(7, true),
			checkNum = Context.TryParseString(8, true),
		};
	}

	public static IAsyncEnumerable<ExpenseEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The select order here must stay in step with the ordinals in Parser.
		var RawQuery = "select MatterID as M_Id, ExpenseID as Id, ContactID as Contact_Id, [Comment] as Description, [Date] as ExpenseDate, Amount as Amount, ExpenseAccount as glAccount, CheckingAccount as BankAccount, CheckNum as checkNum FROM LTExpense";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, RawQuery, Token);
	}
}
