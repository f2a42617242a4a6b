/*
 * Reads the legacy table of subpoenas sent to medical providers and maps each row to a record that
 * also exposes its case through IHasMatterId. ListAsync passes the private Parser and the table
 * name to LegacyParser.ListAsync. It then filters the rows with WhereIdIsValid, the same path that
 * TaskEntry and User follow.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal record TaskEntry_Subpoena_MedicalProvider : LegacyRecord<long>, IHasMatterId
{
	public required long MatterId { get; init; }
	public required string To { get; init; }
	public required DateTime? ReturnDate { get; init; }
	public required long? MedicalProviderId { get; init; }
	public required DateTime? FollowUp { get; init; }
	public required string Notes { get; init; }
	public required DateTime Created_At { get; init; }
	public required string Created_By_FullName { get; init; }


	/// <summary>
	/// The debugger display shows the To value, labelled with its property name.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(To, nameof(To));


	private static TaskEntry_Subpoena_MedicalProvider Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id               = Context.TryParseLong(Strings.SubpoenaId),
			MatterId         = Context.CaseId(Strings.CaseIdName),
			MedicalProviderId = Context.TryParseLong(Strings.MedicalProviderId),
			To               = Context.TryParseString(Strings.To, true),
			ReturnDate       = Context.TryParseDateTime(Strings.ReturnDate).OldIsNull((DateTime?)null),
			FollowUp         = Context.TryParseDateTime(Strings.FollowUp).OldIsNull((DateTime?)null),
			Notes            = Context.TryParseString(Strings.Description, true),
			Created_At       = Context.TryParseDateTime(Strings.CreatedOn),
			Created_By_FullName = Context.TryParseString(Strings.UsersName, true),
		};
	}


	public static IAsyncEnumerable<TaskEntry_Subpoena_MedicalProvider> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string SQL_TABLE_NAME = Strings.TaskEntrySubpoenaMedicalProviderTable;
		var r = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL_TABLE_NAME, Token)
								.WhereIdIsValid();

		return r;
	}
}
