/*
 * Reads every row of the legacy ExpenseActivityTemplate table as ExpenseActivityTemplate records.
 * ListAsync passes its fixed SELECT, the connection details and the private Parser to
 * LegacyParser.ListAsync, and Parser turns each row into a record by reading columns by name. The
 * column names in Parser must match those in the SELECT.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy;

public record ExpenseActivityTemplate : LegacyRecord<long>
{
	public required long UserId { get; init; }

	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required decimal UnitPrice { get; init; }

	public required long Timestamp { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

	/// <summary>
	/// Id is read from ExpenseActivityTemplateID; the remaining properties come from columns with
	/// the same names.
	/// </summary>
	private static ExpenseActivityTemplate Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("ExpenseActivityTemplateID"),
			UserId = Context.TryParseLong("UserID"),
			Subject = Context.TryParseString("Subject", true),
			Description = Context.TryParseString("Description", true),
			UnitPrice = Context.TryParseDecimal("UnitPrice"),
			Timestamp = Context.TryParseLong("Timestamp")
		};

	public static IAsyncEnumerable<ExpenseActivityTemplate> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Selects the six columns Parser reads, from the whole table with no filter or ordering.
		var CommandText = """
		                  SELECT
		                      [ExpenseActivityTemplateID],
		                      [UserID],
		                      [Subject],
		                      [Description],
		                      [UnitPrice],
		                      [Timestamp]
		                  FROM [ExpenseActivityTemplate]
		                  """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
