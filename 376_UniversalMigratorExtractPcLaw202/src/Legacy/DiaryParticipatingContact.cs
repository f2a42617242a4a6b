/*
 * Loads the rows that tie a diary entry to a contact from the legacy PCLaw database as immutable
 * DiaryParticipatingContact records. ListAsync queries the whole table named in PcLaw2016Constants
 * and passes that query, with the private Parser, to LegacyParser.ListAsync. Parser reads one
 * row's record number, status, diary and contact references and date.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

record DiaryParticipatingContact : LegacyRecord<long> {
    public required RecordStatus Status { get; init; }
    public required long DiaryId { get; init; }
    public required long? ContactId { get; init; }
    public required DateOnly? Date { get; init; }
    /// <summary>
    /// Date goes through the PcLaw-specific date parser, and ContactId is stored as nullable while
    /// DiaryId is not.
    /// </summary>
    static DiaryParticipatingContact Parser(DataReaderParserContext Context) {
        return new() {
            Id = Context.TryParseLong(PcLaw2016Constants.Tables.DiaryParticipatingContacts.RECNUM),
            Status = PcLawParser.TryParseRecordStatus(Context, PcLaw2016Constants.Tables.DiaryParticipatingContacts.Status),
            DiaryId = Context.TryParseLong(PcLaw2016Constants.Tables.DiaryParticipatingContacts.Diary),
            ContactId = Context.TryParseLong(PcLaw2016Constants.Tables.DiaryParticipatingContacts.Contact),
            Date = PcLawParser.TryParsePcLawDate(Context, PcLaw2016Constants.Tables.DiaryParticipatingContacts.Date),
        };
    }
    public static IAsyncEnumerable<DiaryParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        var sql = $"select * from [{PcLaw2016Constants.Tables.DiaryParticipatingContacts.Name}]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
