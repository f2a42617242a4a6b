using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator;

namespace UniversalMigrator.Extract.Docketwise.Legacy;

/// <summary>
/// Represents a legacy record from the <c>docketwise_communications</c> table.
/// </summary>
internal record Communication : LegacyRecord<long>
{
    #region Properties
    /// <summary>
    /// Kind of channel
    /// » <c>enum: [ sms, chat ]</c>
    /// </summary>
    public required MessageKind Kind { get; init; }

    /// <summary>
    /// State of communication
    /// » <c>enum: [ delivered, not_delivered, sending, failed ]</c>
    /// </summary>
    public required MessageStatus Status { get; init; }

    /// <summary>
    /// Subject of the communication
    /// </summary>
    public required string Subject { get; init; }

    /// <summary>
    /// Body of the communication in html
    /// </summary>
    public required string BodyHtml { get; init; }

    /// <summary>
    /// Associated contact ID
    /// </summary>
    public required long? ContactId { get; init; }

    /// <summary>
    /// Associated matter ID
    /// </summary>
    public required long? MatterId { get; init; }

    /// <summary>
    /// The user ID who created the message
    /// </summary>
    public required long? UserId { get; init; }

    /// <summary>
    /// The email of the user who send the communication
    /// </summary>
    public required string Sender_Email { get; init; }

    /// <summary>
    /// The email of the user who received the communication
    /// </summary>
    public required string Recipient_Email { get; init; }

    /// <summary>
    /// The ID of the user, matter or contact who received the communication
    /// </summary>
    public required long? Recipient_Id { get; init; }

    /// <summary>
    /// ID of the message thread
    /// </summary>
    public required string MessageThreadId { get; init; }

    /// <summary>
    /// Timestamp when the communication was sent
    /// </summary>
    public DateTimeOffset? Sent_At { get; init; }

    /// <summary>
    /// Timestamp when the communication was discarded
    /// </summary>
    public required DateTimeOffset? Discarded_At { get; init; }

    /// <summary>
    /// Timestamp when the communication was created
    /// </summary>
    public required DateTimeOffset? Created_At { get; init; }

    /// <summary>
    /// Timestamp when the communication was last updated
    /// </summary>
    public required DateTimeOffset? Updated_At { get; init; }
    #endregion

    #region Methods
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
        .GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject);

    /// <summary>
    /// Parses the data.
    /// </summary>
    /// <param name="Context">The reader context.</param>
    /// <returns>The resulting object.</returns>
    private static Communication Parser(DataReaderParserContext Context) => new Communication
    {
        Id = Context.Id(Fields.ID),
        Kind = MessageKinds.Parse(
            Context.TryParseString(Fields.KIND, preferStringComparison: true)),
        Status = MessageStatuses.Parse(
            Context.TryParseString(Fields.STATUS, preferStringComparison: true)),
        Subject = Context.TryParseString(Fields.SUBJECT, preferStringComparison: true),
        BodyHtml = Context.TryParseString(Fields.BODY_HTML, preferStringComparison: true),
        ContactId = Context.ClientId(Fields.CONTACT_ID),
        MatterId = Context.MatterId(Fields.MATTER_ID),
        UserId = Context.UserId(Fields.USER_ID),
        Sender_Email = Context.TryParseString(Fields.SENDER_EMAIL, preferStringComparison: true),
        Recipient_Id = Context.TryParseLong(Fields.RECIPIENT_ID).DefaultIsNull(),
        Recipient_Email = Context.TryParseString(Fields.RECIPIENT_EMAIL, preferStringComparison: true),
        MessageThreadId = Context.TryParseString(Fields.MESSAGE_THREAD_ID, preferStringComparison: true),
        Sent_At = Context.TryParseDateTimeOffset(Fields.SENT_AT).DefaultIsNull(),
        Discarded_At = Context.Discarded_At(Fields.DISCARDED_AT),
        Created_At = Context.Created_At(Fields.CREATED_AT),
        Updated_At = Context.Updated_At(Fields.UPDATED_AT),
    };

    /// <summary>
    /// Lists all instances of <see cref="Communication"/> using the specified database connection details.
    /// </summary>
    /// <param name="ConnectionString">The connection string.</param>
    /// <param name="ConnectionType">The connection type.</param>
    /// <param name="Token">The cancellation token.</param>
    /// <returns>The list of <see cref="Communication"/> instances.</returns>
    public static IAsyncEnumerable<Communication> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The table name comes from the same Fields class that supplies the column names used in
        // Parser, so the table and its columns are defined in one place. Change the table here
        // only together with those column constants.
        var context = Fields.TABLE_NAME;
        // Each row is turned into a Communication by the private Parser, and this method is the
        // only caller shown. In Parser, Sent_At and Recipient_Id are only nullable because
        // DefaultIsNull turns a default parse result into null, so a zero or missing value never
        // reaches a migrated record as a real id or timestamp. Kind and Status are read as text
        // and mapped through MessageKinds.Parse and MessageStatuses.Parse. Adding a new channel or
        // state to the source table therefore means extending those mappings. The token is passed
        // straight through, so a caller's cancellation reaches the reader.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, context, Token);
    }
    #endregion
}
