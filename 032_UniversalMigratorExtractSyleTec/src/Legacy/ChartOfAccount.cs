/*
 * Loads chart-of-account rows from a legacy SQL table as records that extend Category with a
 * category id and an active flag. ListAsync builds the query and passes it to
 * LegacyParser.ListAsync, together with Parser as the function that builds each record from the
 * reader context. LegacyParser.ListAsync returns the records as an async sequence. Parser reads
 * each value by the column name or alias the query gives it, so the two must change together.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ChartOfAccount : Category
{
    required public Int64 ChartOfAccountCategoryId { get; init; }

    required public Boolean IsActive { get; init; }

    static protected ChartOfAccount Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        ChartOfAccountCategoryId = Context.TypeId("chart_of_account_category_id"),
        IsActive = Context.IsActive("is_active"),
        ReferenceCode = Context.ReferenceCode("ref_code"),
        Description = Context.Description(),
        Created_At = Context.Created_At("date_created"),
        Updated_At = Context.Updated_At("date_modified"),
        Created_By = Context.Created_By("creator_user_id"),
        Updated_By = Context.Updated_By("modified_user_id"),
    };

    public static IAsyncEnumerable<ChartOfAccount> ListAsync(String ConnectionString,
                                               DatabaseConnectionType ConnectionType,
                                               CancellationToken Token = default)
    {
        // Creator and modifier ids are not columns of the table; they come from two functions in
        // another database, called with each row's id and aliased to the names Parser reads.
        var SQL = """
                  SELECT [id]
                       , [chart_of_account_category_id]
                       , [is_active] 
                       , [ref_code]
                       , [description]
                       , [date_created]
                       , [date_modified]
                       , WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       , WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                  FROM [chart_of_account]
                  """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
