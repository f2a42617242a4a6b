/*
 * Reads staging rows from trnstage and turns each one into a TimeActivityDraftStage, which ties a
 * transactid to a subtransactid along with a date and a status. ListAsync hands its query and
 * Parser to LegacyParser.ListAsync. Parser maps rechargestatus through
 * TimeActivityDraftStatuses.Parse.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal record TimeActivityDraftStage : LegacyRecord
{
	public required long TimeActivityDraftId { get; init; }
	public required long TransactionId { get; init; }
	public required DateTime Date { get; init; }
	public required TimeActivityDraftStatus Status { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(@Builder)
		.Status.Add(Status)
		.Postfix.Add(Date);
	/// <summary>
	/// transactid fills TimeActivityDraftId and subtransactid fills TransactionId, so the two ids
	/// here come from different columns.
	/// </summary>
	static TimeActivityDraftStage Parser(DataReaderParserContext Context)
	{
		return new()
		{
			TimeActivityDraftId = Context.TryParseLong("transactid"),
			TransactionId = Context.TryParseLong("subtransactid"),
			Date = Context.TryParseDateTime("whendone"),
			Status = TimeActivityDraftStatuses.Parse(Context.TryParseLong("rechargestatus")),
		};
	}
	public static IAsyncEnumerable<TimeActivityDraftStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string SQL = @"
select  transactid
        , subtransactid
        , rechargestatus
        , whendone
from    trnstage with (readuncommitted)
";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
