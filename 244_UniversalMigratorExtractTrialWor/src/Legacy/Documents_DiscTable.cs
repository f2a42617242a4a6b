/*
 * Maps rows of `DocDiscTable` into Documents_DiscTable records through LegacyParser.ListAsync,
 * with ListAsync giving the query and Parser giving the per-row mapping. The file tag column
 * serves as the description. One extra link is kept, and Links adds it to the base links. All four
 * audit columns are read.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_DiscTable : Documents__Base
{
    /// <summary>
    /// Filled from `dit_other` and reported by Links under the "Other" label.
    /// </summary>
    public required string Link_Other { get; init; }

    #region Links

    /// <summary>
    /// Takes the base links first and then sets this record's extra one, so the result holds both.
    /// </summary>
    public override Dictionary<string, string> Links()
    {
        var Result = base.Links();
        SetLink(Result, Link_Other, @"Other");
        return Result;
    }

    #endregion

    #region Providers

    /// <summary>
    /// The matter number arrives through the `doc_matternum` alias, and a zero there becomes null.
    /// Both dates pass through OldIsNull, and the parents other than the case table stay null.
    /// </summary>
    private static Documents_DiscTable Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dit_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dit_FileTag"),
            Link_Primary = Context.TryParseString(@"Dit_FilePath"),
            // DocDiscoveryTable
            Link_Other = Context.TryParseString(@"Dit_Other"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dit_CreDate")
                .OldIsNull(null),
            Created_By_Name = Context.TryParseString(@"Dit_CreBy"),
            Updated_At = Context.TryParseDateTime(@"Dit_RevDate")
                .OldIsNull(null),
            Updated_By_Name = Context.TryParseString(@"Dit_RevBy"),
        };

    /// <summary>
    /// Any column added to Parser needs a matching entry in this list, or Parser will look for a
    /// column the query does not return.
    /// </summary>
    public static IAsyncEnumerable<Documents_DiscTable> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dit_recnum`" +
            ", `dit_matternum_` AS `doc_matternum`" +

            ", `dit_filetag`" +
            ", `dit_filepath`" +
            ", `dit_other`" +

            ", `dit_credate`" +
            ", `dit_creby`" +
            ", `dit_revdate`" +
            ", `dit_revby`" +

            " FROM `DocDiscTable`;", Token);

    #endregion
}
