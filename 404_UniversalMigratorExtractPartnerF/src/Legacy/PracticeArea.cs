/*
 * Lists practice areas from dbo.PracticeArea, turning each row's ID, Code and Name into a
 * PracticeArea record through Parser, which LegacyParser.ListAsync calls for each row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal record PracticeArea : __ReferenceBase
{
    public required string ReferenceCode { get; init; } // PracticeArea.Code, varchar(10), NULL

    /// <summary>
    /// Description is inherited from __ReferenceBase. The query aliases Name to Description so this
    /// lookup finds it, and renaming either side breaks the mapping.
    /// </summary>
    private static PracticeArea Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.CodeLong("Id"),
        ReferenceCode = Context.TryParseString("Code", true)!,
        Description = Context.Description("Description"),
    };

    public static IAsyncEnumerable<PracticeArea> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var SQL =
            "SELECT " +
            "PracticeArea.ID AS Id, " +
            "PracticeArea.Code AS Code, " +
            "PracticeArea.Name AS Description " +
            "FROM dbo.PracticeArea WITH (NOLOCK)";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
