using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <summary>
/// One storage box assignment for a file within a matter; the key is kept as a string read from the
/// RowID column where the result has one, else built from the matter and file.
/// </summary>
internal record MatterLocationBoxNumber: LegacyRecord<string>
{
    public required string MatterId { get; init; }
    public required string FileId { get; init; }
    public required string BoxNumber { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(BoxNumber)
            .Postfix.AddExpression(MatterId).Postfix.AddExpression(FileId);

    /// <summary>
    /// Every field is read by column name, so the SELECT list in ListAsync has to supply matching
    /// column names.
    /// </summary>
    private static MatterLocationBoxNumber Parser(DataReaderParserContext Context)
    {
        return new MatterLocationBoxNumber
        {
            // The query selects no RowID column, so it is read only where the result has one; else the
            // assignment is keyed by its matter and file, and a repeated pair by its count too, so rows of
            // one result do not share an id.
            Id = Context.ColumnNames.Contains("RowID") ? Context.TryParseString("RowID", true) : Context.Unique(Frame.AggregateId(Context.TryParseString("Matter_ID", true), Context.TryParseString("File_ID", true))),
            MatterId = Context.TryParseString("Matter_ID", true),
            FileId = Context.TryParseString("File_ID", true),
            BoxNumber = Context.TryParseString("Box_number", true),
        };
    }

    /// <summary>
    /// The query has no ORDER BY, so rows stream in whatever order the database returns them.
    /// Callers should not rely on their sequence.
    /// </summary>
    public static IAsyncEnumerable<MatterLocationBoxNumber> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => 
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, """
                SELECT
                    Matter_ID, File_ID, Box_number
                FROM Matter_Location_Box_Number
                """, Token);
}
