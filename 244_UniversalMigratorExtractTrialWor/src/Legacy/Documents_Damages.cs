/*
 * Loads `DocDmg` rows as Documents_Damages records by pairing a fixed SELECT with Parser in
 * LegacyParser.ListAsync. The record adds no fields or links of its own to the base, and no
 * creator name is read.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_Damages : Documents__Base
{
    #region Providers

    /// <summary>
    /// Created_By_Name is null because the query selects `dmg_credate`, `dmg_revby` and
    /// `dmg_revdate` but no creator column, so adding one means changing both the query and this
    /// mapping. A matter number of zero becomes null.
    /// </summary>
    private static Documents_Damages Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dmg_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dmg_Desc"),
            Link_Primary = Context.TryParseString(@"Dmg_FilePath"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dmg_CreDate")
                .OldIsNull(null),
            Created_By_Name = null,
            Updated_At = Context.TryParseDateTime(@"Dmg_RevDate")
                .OldIsNull(null),
            Updated_By_Name = Context.TryParseString(@"Dmg_RevBy"),
        };

    /// <summary>
    /// Renames `dmg_matternum_` to `doc_matternum` so that the shared name Parser reads is present.
    /// </summary>
    public static IAsyncEnumerable<Documents_Damages> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dmg_recnum`" +
            ", `dmg_matternum_` AS `doc_matternum`" +

            ", `dmg_desc`" +
            ", `dmg_filepath`" +

            ", `dmg_credate`" +
            ", `dmg_revby`" +
            ", `dmg_revdate`" +

            " FROM `DocDmg`;", Token);

    #endregion
}
