/*
 * Reads practice areas from the legacy database as id and name pairs, streaming them through
 * LegacyParser.ListAsync with the dsCaseFileToPracticeArea select-all command and the private
 * Parser.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal record CaseFileToPracticeArea_PracticeArea : LegacyRecord<long>
{

    public string Name { get; init; } = string.Empty;

    /// <summary>
    /// Shows the Id and the practice-area name after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Id)
            .Data.Add(Name);
    }

    static CaseFileToPracticeArea_PracticeArea Parser(DataReaderParserContext Context)
    {
        var Id = Context.TryParseLong(dcCaseFileToPracticeArea.Id_No);
        return new CaseFileToPracticeArea_PracticeArea
        {
            Id = Id,
            Name = Context.TryParseString(dcCaseFileToPracticeArea.Practice_Area, true),
        };
    }

    /// <summary>
    /// Passes the token through; Parser maps each row's Id_No to Id and Practice_Area to Name.
    /// </summary>
    public static IAsyncEnumerable<CaseFileToPracticeArea_PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        var Command = dsCaseFileToPracticeArea.GetSelectAllCommand();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Command, Token);
    }

}
