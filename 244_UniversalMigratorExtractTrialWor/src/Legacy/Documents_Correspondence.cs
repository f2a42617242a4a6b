/*
 * Reads rows of the `DocCorres` table into Documents_Correspondence records. ListAsync sends a
 * fixed SELECT through LegacyParser.ListAsync, with Parser as the row mapping, and Parser fills
 * the shared base fields plus one extra link. Links then merges that extra link into the base set.
 * The query and Parser must stay in step, since the query renames the matter column to the
 * `doc_matternum` name that Parser looks up.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_Correspondence : Documents__Base
{
    /// <summary>
    /// Second file path for a correspondence row, filled from `dcn_other` and reported by Links
    /// under the "Other" label.
    /// </summary>
    public required string Link_Other { get; init; }

    #region Links

    /// <summary>
    /// Starts from the base record's links and adds this one afterwards, so a caller gets the
    /// primary and extra paths in one dictionary.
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
    /// LegacyParser.ListAsync receives this as the row mapping. A matter number of zero goes
    /// through ZeroIsNull and both dates through OldIsNull, so callers must allow nulls there.
    /// Intake and contact parents are always null, which leaves the case table as the only parent.
    /// </summary>
    private static Documents_Correspondence Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dcn_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dcn_Desc"),
            Link_Primary = Context.TryParseString(@"Dcn_FilePath"),
            // Correspondence
            Link_Other = Context.TryParseString(@"Dcn_Other"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dcn_CreDate")
                .OldIsNull(null),
            Created_By_Name = Context.TryParseString(@"Dcn_CreBy"),
            Updated_At = Context.TryParseDateTime(@"Dcn_RevDate")
                .OldIsNull(null),
            Updated_By_Name = Context.TryParseString(@"Dcn_RevBy"),
        };

    /// <summary>
    /// Must select every column Parser reads; removing one here without changing Parser leaves
    /// Parser reading a column the query never returns.
    /// </summary>
    public static IAsyncEnumerable<Documents_Correspondence> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dcn_recnum`" +
            ", `dcn_matternum_` AS `doc_matternum`" +

            ", `dcn_desc`" +
            ", `dcn_filepath`" +
            ", `dcn_other`" +

            ", `dcn_credate`" +
            ", `dcn_creby`" +
            ", `dcn_revdate`" +
            ", `dcn_revby`" +

            " FROM `DocCorres`;", Token);

    #endregion
}
