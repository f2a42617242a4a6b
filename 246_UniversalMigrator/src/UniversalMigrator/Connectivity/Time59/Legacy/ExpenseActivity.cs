/*
 * Reads every row of the legacy ExpenseActivity table as immutable ExpenseActivity records.
 * ListAsync builds a fixed SELECT and hands it, with the connection details and the private
 * Parser, to LegacyParser.ListAsync, which returns the results as an async stream. Parser maps one
 * row's columns, by name, onto the record's properties. The column names in Parser and in the
 * SELECT list have to agree, so renaming or adding a column means editing both places.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning disable CA1506 // Avoid excessive class coupling

namespace UniversalMigrator.Connectivity.Time59.Legacy;

public record ExpenseActivity : LegacyRecord<long>
{
	public required long UserId { get; init; }

	public required long ClientId { get; init; }

	/// <summary>
	/// Nullable because the parsed MatterID goes through ZeroIsNull; TimerUserId is read the same
	/// way.
	/// </summary>
	public required long? MatterId { get; init; }

	public required long? TimerUserId { get; init; }

	/// <summary>
	/// Filled from the ExpDate column, not from a column named Date.
	/// </summary>
	public required DateTime Date { get; init; }

	public required long ExpenseActivityTemplateId { get; init; }

	public required string Description { get; init; }

	public required decimal Quantity { get; init; }

	public required decimal UnitPrice { get; init; }

	public required decimal Total_Override { get; init; }

	public required bool IsTaxable { get; init; }

	public required string Utbms_Expense { get; init; }

	public required long Timestamp { get; init; }

	/// <summary>
	/// Adds Description to the debugger display built by the base record.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

	/// <summary>
	/// Maps one result row to a record; each property is set from the column of the matching name,
	/// with Id taken from ExpenseActivityID.
	/// </summary>
	private static ExpenseActivity Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("ExpenseActivityID"),
			UserId = Context.TryParseLong("UserID"),
			ClientId = Context.TryParseLong("ClientID"),
			MatterId = Context.TryParseLong("MatterID").ZeroIsNull(),
			Date = Context.TryParseDateTime("ExpDate"),
			ExpenseActivityTemplateId = Context.TryParseLong("ExpenseActivityTemplateID"),
			Description = Context.TryParseString("Description", true),
			Quantity = Context.TryParseDecimal("Quantity"),
			UnitPrice = Context.TryParseDecimal("UnitPrice"),
			Total_Override = Context.TryParseDecimal("Total_Override"),
			IsTaxable = Context.TryParseBool("IsTaxable"),
			TimerUserId = Context.TryParseLong("TimerUserID").ZeroIsNull(),
			Timestamp = Context.TryParseLong("Timestamp"),
			Utbms_Expense = Context.TryParseString("UTBMS_Expense", true)
		};

	public static IAsyncEnumerable<ExpenseActivity> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var CommandText = """
		                  SELECT
		                      [ExpenseActivityID],
		                      [UserID],
		                      [ClientID],
		                      [MatterID],
		                      [ExpDate],
		                      [ExpenseActivityTemplateID],
		                      [Description],
		                      [Quantity],
		                      [UnitPrice],
		                      [Total_Override],
		                      [IsTaxable],
		                      [TimerUserID],
		                      [Timestamp],
		                      [UTBMS_Expense]
		                  FROM [ExpenseActivity]
		                  """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
