/*
 * Reads `DocDisc` rows into Documents_Discovery records. ListAsync hands the query and Parser to
 * LegacyParser.ListAsync, and Parser maps each row onto the base fields plus an extra link, which
 * Links merges into the base set. The file number column stands in as the description, and no
 * creator name is read.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_Discovery : Documents__Base
{
    /// <summary>
    /// Filled from `dco_other` and reported by Links under the "Other" label.
    /// </summary>
    public required string Link_Other { get; init; }

    #region Links

    /// <summary>
    /// Builds on base.Links() and then sets the extra link, so callers get the primary and extra
    /// paths together.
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
    /// Created_By_Name is null because the query has no creator column. A zero matter number
    /// becomes null, and the case-table parent is the only parent that can be set.
    /// </summary>
    private static Documents_Discovery Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dco_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dco_FileNum"),
            Link_Primary = Context.TryParseString(@"Dco_FilePath"),
            // Discovery
            Link_Other = Context.TryParseString(@"Dco_Other"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dco_CreDate")
                .OldIsNull(null),
            Created_By_Name = null,
            Updated_At = Context.TryParseDateTime(@"Dco_RevDate")
                .OldIsNull(null),
            Updated_By_Name = Context.TryParseString(@"Dco_RevBy"),
        };

    /// <summary>
    /// Renames the matter column to `doc_matternum`, the name Parser reads in every document table
    /// here.
    /// </summary>
    public static IAsyncEnumerable<Documents_Discovery> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dco_recnum`" +
            ", `dco_matternum_` AS `doc_matternum`" +

            ", `dco_filenum`" +
            ", `dco_filepath`" +
            ", `dco_other`" +

            ", `dco_credate`" +
            ", `dco_revby`" +
            ", `dco_revdate`" +

            " FROM `DocDisc`;", Token);

    #endregion
}
