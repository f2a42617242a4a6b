/*
 * Counts MatterMiscActivity rows per TimeZone value. The query groups on TimeZone, so each record
 * is one distinct time zone, held in Id, with its row count in Frequency. The record comes from an
 * aggregate query rather than from a stored table row.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal record TimeZoneFrequency : LegacyRecord<string>
{
	public required long Frequency { get; init; }

	/// <summary>
	/// Id is added to the Id section explicitly, and the count goes into the postfix under the
	/// label Frequency.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Id)
		.Postfix.AddExpression(Frequency, "Frequency");

	private static TimeZoneFrequency Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseString("TimeZone")!,
			Frequency = Context.TryParseLong("Frequency")!,
		};

	/// <summary>
	/// Under SQL grouping, rows whose TimeZone is NULL form one group of their own. For example, 40
	/// rows in one zone plus 3 with no zone yield two records.
	/// </summary>
	public static IAsyncEnumerable<TimeZoneFrequency> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TimeZoneFrequency>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: "Select [TimeZone], Count(*) As [Frequency] From [MatterMiscActivity] Group By [TimeZone]",
			Token: Token
		);

	public override string ToString()
	{
		const string RECORD_NAME = $"{nameof(UniversalMigrator)}.{nameof(Extract)}.{nameof(ProLaw)}.{nameof(Legacy)}.{nameof(TimeZoneFrequency)}";

		StringBuilder builder = new();
		builder.Append(RECORD_NAME);
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Frequency));
		builder.Append(" = ");
		builder.Append(Frequency);

		return true;
	}
}
