/*
 * Loads alias rows from the legacy contact_alias table, each with its own id, a parent id and a
 * description. ListAsync returns them through LegacyParser.ListAsync as an async sequence.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ContactAlias : LegacyRecord<Int64>
{
    required public Int64 ParentId { get; init; }

    required public String Description { get; init; }

    /// <summary>
    /// The ! after Description() only quiets the compiler's null warning and adds no check at run
    /// time, so a NULL description reaches the record as null.
    /// </summary>
    static protected ContactAlias Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ParentId = Context.TryParseLong("parent_id"),
        Description = Context.Description()!
    };

    public static IAsyncEnumerable<ContactAlias> ListAsync(String ConnectionString,
                                                DatabaseConnectionType ConnectionType,
                                                CancellationToken Token = default)
    {
        var SQL = """
                  SELECT [id]
                       , [parent_id]
                       , [description]
                       --, WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       --, WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                  FROM [contact_alias]
                  """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
