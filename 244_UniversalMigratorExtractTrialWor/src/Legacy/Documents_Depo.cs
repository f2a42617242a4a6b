/*
 * Reads deposition rows from `DocDepo` into Documents_Depo records, which add a location, party,
 * date, recipient and three further file links to the base fields. ListAsync hands a fixed SELECT
 * and Parser to LegacyParser.ListAsync. Parser maps each row, and Links later merges the three
 * extra links into the base set. Every column Parser reads must appear in the query, including
 * `lep_to`, which is selected from this same table.
 */
using System.Threading;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

internal record Documents_Depo : Documents__Base
{
    public required string? Party { get; init; }
    public required string Link_Transcript { get; init; }
    public required string Link_Preparation { get; init; }
    public required string Link_Other { get; init; }
    /// <summary>
    /// Deposition date from `dep_date`, passed through OldIsNull like the audit dates and therefore
    /// typed nullable.
    /// </summary>
    public required DateTime? Time { get; init; }
    public required string Location { get; init; }
    public required string? To { get; init; }

    #region Links

    /// <summary>
    /// Adds the transcript, preparation and other links in that fixed order after the base links,
    /// each under its own label, so all four file paths reach callers in one dictionary.
    /// </summary>
    public override Dictionary<string, string> Links()
    {
        var Result = base.Links();
        SetLink(Result, Link_Transcript, @"Transcript");
        SetLink(Result, Link_Preparation, @"Preparation");
        SetLink(Result, Link_Other, @"Other");
        return Result;
    }

    #endregion

    #region Providers

    /// <summary>
    /// Maps one row to one record. The matter number goes through ZeroIsNull, so a zero becomes
    /// null, and the intake and contact parents are always null.
    /// </summary>
    private static Documents_Depo Parser(DataReaderParserContext Context) =>
        new()
        {
            // Base
            Id = Context.TryParseLong(@"Dep_RecNum"),
            Parent_MatterId_CaseTable = Context.TryParseLong(@"Doc_MatterNum")
                .ZeroIsNull(),
            Parent_MatterId_Intake = null,
            Parent_ContactId_Contacts = null,
            Description = Context.TryParseString(@"Dep_Desc"),
            Link_Primary = Context.TryParseString(@"Dep_FilePath"),
            // Depo
            Link_Transcript = Context.TryParseString(@"Dep_FileTranscript"),
            Link_Preparation = Context.TryParseString(@"Dep_FilePrep"),
            Link_Other = Context.TryParseString(@"Dep_Other"),
            Location = Context.TryParseString(@"Dep_Location"),
            Party = Context.TryParseString(@"Dep_Party"),
            Time = Context.TryParseDateTime(@"Dep_Date")
                .OldIsNull(null),
            To = Context.TryParseString(@"LeP_To"),
            // Audit
            Created_At = Context.TryParseDateTime(@"Dep_CreDate")
                .OldIsNull(null),
            Created_By_Name = Context.TryParseString(@"Dep_CreBy"),
            Updated_At = Context.TryParseDateTime(@"Dep_RevDate")
                .OldIsNull(null),
            Updated_By_Name = Context.TryParseString(@"Dep_RevBy"),
        };

    /// <summary>
    /// Selects the fifteen columns Parser reads, with only the matter column renamed; a field added
    /// to Parser needs its column added here too.
    /// </summary>
    public static IAsyncEnumerable<Documents_Depo> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "SELECT" +
            " `dep_recnum`" +
            ", `dep_matternum_` AS `doc_matternum`" +

            ", `dep_desc`" +
            ", `dep_filepath`" +
            ", `dep_filetranscript`" +
            ", `dep_fileprep`" +
            ", `dep_other`" +
            ", `dep_location`" +
            ", `dep_party`" +
            ", `dep_date`" +
            ", `lep_to`" +

            ", `dep_credate`" +
            ", `dep_creby`" +
            ", `dep_revdate`" +
            ", `dep_revby`" +

            " FROM `DocDepo`;", Token);

    #endregion
}
