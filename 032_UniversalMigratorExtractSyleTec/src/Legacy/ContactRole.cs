/*
 * Loads contact roles from the legacy identities_contact_role table as entities with an active
 * flag, reference code, subject, and audit dates and users. ListAsync renames ref_code and
 * description in its query, and Parser reads those aliases. LegacyParser.ListAsync returns the
 * built records as an async sequence.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal record ContactRole : Entity<Int64>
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
    /// Subject is read with Description given the subject alias, and the creator and modifier ids
    /// come from the two function columns in the query.
    /// </summary>
    static ContactRole Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.Id(),
        IsActive = Context.IsActive("is_active"),
        ReferenceCode = Context.ReferenceCode("referenceCode"),
        Subject = Context.Description("subject"),
        Created_By = Context.Created_By("creator_user_id"),
        Updated_By = Context.Updated_By("modified_user_id"),
        Created_At = Context.Created_At("date_created"),
        Updated_At = Context.Updated_At("date_modified"),
    };

    public static IAsyncEnumerable<ContactRole> ListAsync(String ConnectionString,
                                               DatabaseConnectionType ConnectionType,
                                               CancellationToken Token = default)
    {
        // The parser reads the columns under the aliases given here.
        var SQL = """
                  SELECT [id]
                       , [is_active]
                       , [ref_code] AS [referenceCode]
                       , [description] AS [subject]
                       , WelvotorBIllingDataEntry.dbo.udfGetCreatorUserId(id) as creator_user_id
                       , WelvotorBIllingDataEntry.dbo.udfGetLastModifiedUserId(id) as modified_user_id
                       , [date_created]
                       , [date_modified]
                  FROM [identities_contact_role]
                  """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
    }
}
