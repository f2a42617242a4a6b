using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

/// <summary>
/// Emails, texts calls, and any communication
/// </summary>
internal record Communication
    : LegacyRecord<long>
{
    public required long? Client_Id { get; init; }

    public required long? User_Id { get; init; }

    public required long? Matter_Id { get; init; }

    public required string Subject { get; init; }

    public required string Description { get; init; }

    public required ImmutableArray<CommunicationParticipatingEmail> SentTo { get; init; }

    public required DateTime Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Subject);

    /// <summary>
    /// CLIENTID and USERID of zero become null so a missing link is not read as a real id; MATTERID
    /// is kept as read, zero included.
    /// </summary>
    private static Communication Parser(DataReaderParserContext Context) => new Communication
    {
        Id = Context.TryParseLong("ID"),
        Client_Id = Context.TryParseLong("CLIENTID").ZeroIsNull(),
        User_Id = Context.TryParseLong("USERID").ZeroIsNull(),
        Matter_Id = Context.TryParseLong("MATTERID"),
        Subject = Context.TryParseString("SUBJECT", true),
        Description = Context.TryParseString("TEXT", true),
        SentTo = Context.TryParseCommunicationParticipatingEmail("CFOINITIALSENDTO"),
        Created_At = Context.TryParseDateTime("ENTEREDDATE", "ENTEREDTIME")
    };

    /// <summary>
    /// Streams lazily; the query runs only when the result is enumerated, and the token is passed
    /// through to the reader.
    /// </summary>
    public static IAsyncEnumerable<Communication> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // this query looks at the Contact History Folder for Settings and SettingLinks

        // Communication Logs can be attached to a Contact but does not have to be
        // Communication Logs CAN be attached to a Matter but does not have to be

        // for ContactHistory the ContactId links to the RELATED Contact.

        // CFOINITIALSENDTO is a semicolon delimited list with role to and email, e.g.
        // To:person@example.com;CC:another@example.com;BCC:blind@example.com;
        var CommunicationQuery = @"
SELECT 
	dt.DynamicSettingId as 'ID', 
	dt.ContactId as 'CLIENTID',
	dt.ApplicationUserId as 'USERID',
	dt.AssociationId as 'MATTERID',
	dt.DynamicSettingName as 'SUBJECT',
	dt.Comments as 'TEXT',
	dt.CfoInitialSendToString as 'CFOINITIALSENDTO',
	dt.VersionDate as 'ENTEREDDATE',
	dt.ChangeCounter as 'ENTEREDTIME'
FROM 
	DynamicSetting dt
WHERE 
	dt.FolderId = 'Contact_History'
";

        // Only rows in the Contact_History folder are returned, so settings in other folders never
        // appear as communications.
        return LegacyParser.ListAsync(
            ConnectionString,
            ConnectionType,
            Parser,
            CommunicationQuery,
            Token
        );
    }
}
