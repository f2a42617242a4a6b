/*
 * Turns `DocDemSub` rows into Documents_DemandSubTable records, each carrying a Type string beside
 * the base fields. ListAsync supplies the query and Parser supplies the row mapping to
 * LegacyParser.ListAsync. The subject column serves as the description, and the only audit value
 * kept is the creation date.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_DemandSubTable : Documents__Base
{
    /// <summary>
    /// Read from `doc_listtype`, which the query selects without a prefix rename; it is also shown
    /// in the debugger display.
    /// </summary>
    public required string Type { get; init; }

    #region Debugging

    /// <summary>
    /// Appends Type to the base display builder's output, so debugger views of these rows show the
    /// list type next to the base details.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Type);

    #endregion

    #region Providers

    /// <summary>
    /// Updated_At, Updated_By_Name and Created_By_Name are null on every record because the query
    /// selects no revision or creator columns.
    /// </summary>
    private static Documents_DemandSubTable Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dsb_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dsb_Subject"),
            Link_Primary = Context.TryParseString(@"Dsb_FilePath"),
            // Demand
            Type = Context.TryParseString(@"Doc_ListType"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dsb_CreDate")
                .OldIsNull(null),
            Created_By_Name = null,
            Updated_At = null,
            Updated_By_Name = null,
        };

    /// <summary>
    /// Selects six columns, one for each value Parser reads, and renames only the matter column, to
    /// `doc_matternum`.
    /// </summary>
    public static IAsyncEnumerable<Documents_DemandSubTable> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dsb_recnum`" +
            ", `dsb_matternum_` AS `doc_matternum`" +

            ", `dsb_subject`" +
            ", `dsb_filepath`" +
            ", `doc_listtype`" +

            ", `dsb_credate`" +

            " FROM `DocDemSub`;", Token);

    #endregion
}
