/*
 * Loads customer roles from the legacy identities_customer_role table as entities with an active
 * flag, reference code, subject, and creation and change dates. It has the same shape as
 * ContactRole, except that its query leaves out the creator and modifier functions and Parser sets
 * both users to null. LegacyParser.ListAsync takes the query with Parser and returns the records
 * as an async sequence.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record CustomerRole : Entity<Int64>
{
    required public Boolean IsActive { get; init; }
    required public String? ReferenceCode { get; init; }
    required public String? Subject { get; init; }

    /// <summary>
    /// The debugger view shows the reference code as the prefix, the subject as data, and the
    /// active flag as its enabled status.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                .Prefix.Add(this.ReferenceCode)
                .Data.Add(this.Subject)
                .Status.IsEnabled(this.IsActive)
            ;

    /// <summary>
    /// Reads the columns under the names the query gives them; the query selects no creator or
    /// modifier, so those stay empty.
    /// </summary>
    static CustomerRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        IsActive = Context.IsActive("is_active"),
        ReferenceCode = Context.ReferenceCode("referenceCode"),
        Subject = Context.Subject("subject"),
        Created_By = null,
        Updated_By = null,
        Created_At = Context.Created_At("date_created"),
        Updated_At = Context.Updated_At("date_modified"),
    };

    /// <summary>
    /// Leaving out the creator and modifier columns also spares the query two function calls for
    /// each row.
    /// </summary>
    public static IAsyncEnumerable<CustomerRole> ListAsync(String ConnectionString,
                                               DatabaseConnectionType ConnectionType,
                                               CancellationToken Token = default)
    {
        // Unlike the contact-role query, the creator and modifier functions are commented out.
        var SQL = """
                  SELECT [id]
                       , [is_active]
                       , [ref_code] AS [referenceCode]
                       , [description] AS [subject]
                       --, WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       --, WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                       , [date_created]
                       , [date_modified]
                  FROM [identities_customer_role]
                  """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
