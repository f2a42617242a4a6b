/*
 * Reads every row of the legacy FeeActivity table as FeeActivity records by handing a fixed SELECT
 * and the private Parser to LegacyParser.ListAsync, which applies Parser to each row by column
 * name. Unlike ExpenseActivity, MatterId here is not nullable and has no ZeroIsNull step.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Connectivity.Time59.Legacy;

public record FeeActivity : LegacyRecord<long>
{
	public required long InvoiceId { get; init; }

	public required long MatterId { get; init; }

	public required string MatterDescription { get; init; }

	/// <summary>
	/// Filled from the FeeRate column, so the SELECT must keep that name.
	/// </summary>
	public required decimal Rate { get; init; }

	public required string Description { get; init; }

	/// <summary>
	/// Unlike the other properties, this one is not marked required, so an object initializer may
	/// omit it and leave it at 0.
	/// </summary>
	public long Timestamp { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);

	private static FeeActivity Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("FeeActivityID"),
			InvoiceId = Context.TryParseLong("InvoiceID"),
			MatterId = Context.TryParseLong("MatterID"),
			MatterDescription = Context.TryParseString("MatterDescription", true),
			Rate = Context.TryParseDecimal("FeeRate"),
			Description = Context.TryParseString("Description", true),
			Timestamp = Context.TryParseLong("Timestamp")
		};

	public static IAsyncEnumerable<FeeActivity> ListAsync(string ConnectionString,
		DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var CommandText = """
		                  SELECT
		                      [FeeActivityID],
		                      [InvoiceID],
		                      [MatterID],
		                      [MatterDescription],
		                      [FeeRate],
		                      [Description],
		                      [Timestamp]
		                  FROM [FeeActivity]
		                  """;

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, CommandText, Token);
	}
}
