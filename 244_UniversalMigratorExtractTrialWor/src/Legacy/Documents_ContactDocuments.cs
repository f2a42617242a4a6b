/*
 * Models a document attached to a contact rather than to a matter, with an added Type, and streams
 * those rows from Sql.ContactDocuments through LegacyParser.ListAsync. The record does not
 * override Links, so only the links that Documents__Base builds are exposed.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

[Source<TrialWorksSourceDefinition, Documents>]
internal record Documents_ContactDocuments : Documents__Base
{
    public required string? Type { get; init; }

    private static Documents_ContactDocuments Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong(nameof(Id)),
        Parent_MatterId_CaseTable = default,
        Parent_MatterId_Intake = default,
        Parent_ContactId_Contacts = Context.TryParseLong(nameof(Parent_ContactId_Contacts)),
        Type = Context.TryParseString(nameof(Type)),
        Description = Context.TryParseString(nameof(Description)),
        Link_Primary = Context.TryParseString(nameof(Link_Primary)),
        Created_At = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(default),
        Created_By_Name = Sql.ContactDocumentsCreatedBy,
        Updated_At = Context.TryParseDateTime(nameof(Updated_At)).OldIsNull(default),
        Updated_By_Name = Context.TryParseString(nameof(Updated_By_Name))
    };

    public static new IAsyncEnumerable<Documents_ContactDocuments> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
        LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql.ContactDocuments, Token);
}
