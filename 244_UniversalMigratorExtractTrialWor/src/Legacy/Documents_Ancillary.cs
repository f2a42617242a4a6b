/*
 * Models an ancillary document row that belongs to a case-table matter and carries a second link
 * besides the primary one. Parser fills the shared Documents__Base fields plus Link_Other, and
 * ListAsync streams the rows from Sql.AncillaryDocuments. Links then adds Link_Other to the
 * dictionary the base builds.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

[Source<TrialWorksSourceDefinition, Documents>]
internal record Documents_Ancillary : Documents__Base
{
    public required string? Link_Other { get; init; }
    public override Dictionary<string, string?> Links()
    {
        // The base dictionary is built first, so the extra link is added to it rather than
        // replacing it. SetLink receives Link_Other and the Sql.OtherLinkName key.
        var Link = base.Links();
        SetLink(Link, Link_Other, Sql.OtherLinkName);
        return Link;
    }

    private static Documents_Ancillary Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        Parent_MatterId_CaseTable = Context.TryParseLong(nameof(Parent_MatterId_CaseTable)).ZeroIsNull(),
        Parent_MatterId_Intake = default,
        Parent_ContactId_Contacts = default,
        Description = Context.TryParseString(nameof(Description)),
        Link_Primary = Context.TryParseString(nameof(Link_Primary)),
        Link_Other = Context.TryParseString(nameof(Link_Other)),
        Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(default),
        Created_By_Name = Context.TryParseString(nameof(Created_By_Name)),
        Updated_At = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull(default),
        Updated_By_Name = Context.TryParseString(nameof(Updated_By_Name))
    };

    public static new IAsyncEnumerable<Documents_Ancillary> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.AncillaryDocuments, Token);
}
