/*
 * Loads chart-of-account category rows from a legacy SQL table as plain Category records with no
 * fields of their own. ListAsync pairs its query with Parser and passes both to
 * LegacyParser.ListAsync, which returns the records as an async sequence.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ChartOfAccountCategory : Category
{
    /// <summary>
    /// Id and Description are read without a column name, so they rely on the context's own default
    /// column; the query supplies [id] and [description] for them.
    /// </summary>
    static protected ChartOfAccountCategory Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ReferenceCode = Context.ReferenceCode("ref_code"),
        Description = Context.Description(),
        Created_At = Context.Created_At("date_created"),
        Updated_At = Context.Updated_At("date_modified"),
        Created_By = Context.Created_By("creator_user_id"),
        Updated_By = Context.Updated_By("modified_user_id"),
    };

    public static IAsyncEnumerable<ChartOfAccountCategory> ListAsync(String ConnectionString,
                                               DatabaseConnectionType ConnectionType,
                                               CancellationToken Token = default)
    {
        var SQL = """
                  SELECT [id]
                       , [ref_code]
                       , [description]
                       , [date_created]
                       , [date_modified]
                       , WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       , WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                  FROM [chart_of_account_category]
                  """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
