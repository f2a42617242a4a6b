/*
 * Reads diary category rows from the legacy PCLaw database into immutable DiaryCategory records.
 * ListAsync builds a query over the whole category table and passes it, together with the private
 * Parser, to LegacyParser.ListAsync. Parser maps one row's record number, status, reference code,
 * subject and description into a record.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

record DiaryCategory : LegacyRecord<long> {
    public required RecordStatus Status { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Only the three text columns are read with allowNull set; Id and Status use their parsers'
    /// default handling.
    /// </summary>
    static DiaryCategory Parser(DataReaderParserContext Context) {
        return new() {
            Id = Context.TryParseLong(PcLaw2016Constants.Tables.DiaryCategories.RECNUM),
            Status = PcLawParser.TryParseRecordStatus(Context, PcLaw2016Constants.Tables.DiaryCategories.Status),
            ReferenceCode = Context.TryParseString(PcLaw2016Constants.Tables.DiaryCategories.ReferenceCode, allowNull: true),
            Subject = Context.TryParseString(PcLaw2016Constants.Tables.DiaryCategories.Subject, allowNull: true),
            Description = Context.TryParseString(PcLaw2016Constants.Tables.DiaryCategories.Description, allowNull: true),
        };
    }
    /// <summary>
    /// The table name is wrapped in square brackets in the query, and the token goes straight
    /// through to LegacyParser.ListAsync.
    /// </summary>
    public static IAsyncEnumerable<DiaryCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) {
        var sql = $"select * from [{PcLaw2016Constants.Tables.DiaryCategories.Name}]";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}
