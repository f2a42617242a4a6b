namespace Microsoft.Data.SqlClient;

/// <summary>
/// One backup set in a backup file, from a row of RESTORE HEADERONLY.
/// </summary>
public record BackupSet : DisplayRecord
{
    public required string BakFile { get; init; }

    /// <summary>
    /// The set's position in the file, counted from 1; RESTORE takes it as FILE = n.
    /// </summary>
    public required long BakIndex { get; init; }

    public required string DbName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Id.Add(BakIndex)
        .Data.Add(DbName)
        .Postfix.Add(BakFile)
        ;

    /// <summary>
    /// BakFile is supplied by the caller because the header has no column for the file it was read from.
    /// </summary>
    internal static BackupSet Parser(string BakFile, DataReaderParserContext Context) => new()
    {
        BakFile = BakFile
        ,
        BakIndex = Context.TryParseLong("Position")
        ,
        DbName = Context.TryParseString("DatabaseName")
    };
}
