namespace Microsoft.Data.SqlClient;

/// <summary>
/// One file inside a backup set, from a row of RESTORE FILELISTONLY, tagged with the set it came from.
/// </summary>
public record BackupSetFile : DisplayRecord
{
    public required string BakFile { get; init; }

    public required long BakIndex { get; init; }

    /// <summary>
    /// The logical name, which RESTORE ... MOVE takes as the "From" value.
    /// </summary>
    public required string DbFileName { get; init; }

    public required string FullPath { get; init; }

    public required BackupSetFileType Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type)
        .Data.Add(DbFileName)
        .Postfix.Add(FullPath)
        ;

    /// <summary>
    /// The Type column holds one letter; any letter other than D, L, F or S becomes Unknown.
    /// </summary>
    internal static BackupSetFile Parser(string BakFile, long BakIndex, DataReaderParserContext Context) => new()
    {
        BakFile = BakFile
        ,
        BakIndex = BakIndex
        ,
        DbFileName = Context.TryParseString("LogicalName")
        ,
        FullPath = Context.TryParseString("PhysicalName")
        ,
        Type = Context.TryParseString("Type", true)?.ToUpperInvariant() switch
        {
            "D" => BackupSetFileType.Data,
            "L" => BackupSetFileType.Log,
            "F" => BackupSetFileType.FullTextCatalog,
            "S" => BackupSetFileType.FileStream,
            _ => BackupSetFileType.Unknown,
        }
    };
}
