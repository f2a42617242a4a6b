/*
 * Reads location rows into immutable records holding a status, a reference code and a subject.
 * ListAsync selects the columns that Parser reads and passes both to LegacyParser.ListAsync, which
 * calls Parser for each row.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Legacy;
partial record Location : LegacyRecord<long>
{
    public required RecordStatus Status {get;init;}

    public required string ReferenceCode {get;init;}
    public required string Subject {get;init;}

    private static Location Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseLong(Location._id),
            Status = PcLawParser.TryParseRecordStatus(Context, Location._Status),
            ReferenceCode = Context.TryParseString(Location._Reference_code, IgnoreEmpty: true),
            Subject = Context.TryParseString(Location._Subject, IgnoreEmpty: true),
        };
    public static IAsyncEnumerable<Location> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The column list must stay in step with the fields Parser reads.
        var sql = $"SELECT `{Location._id}`, `{Location._Status}`, `{Location._Reference_code}`, `{Location._Subject}` FROM `{Location.TableName}`;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Location.Parser, sql, Token);
    }
}
