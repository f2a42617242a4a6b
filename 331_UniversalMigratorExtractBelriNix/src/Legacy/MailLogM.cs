/*
 * Maps rows of a legacy mail log table to immutable MailLogM records and streams them through
 * LegacyParser with a local function wrapping Parser. The table stores one user column and one
 * contact column, and Parser assigns them to the sender or recipient properties according to the
 * parsed direction. Each record also carries a parent reference, either an email or another mail
 * log entry, and a container reference, and GetLink gives a typed reference to the entry itself.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

internal record MailLogM : PolymorphicRecord, IGetLink
{
    public required DateTime Date { get; init; }
    public required string MailTypeId { get; init; }
    public required string From_UserId { get; init; }
    public required string From_ContactId { get; init; }
    public required string To_UserId { get; init; }
    public required string To_ContactId { get; init; }
    public required string Subject { get; init; }
    public required string DescriptionNoteId { get; init; }
    public required string Created_By_UserId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Pairs this record's Id with ObjectType.MailLogM so callers can point at it without knowing
    /// its table.
    /// </summary>
    public PolymorphicReference GetLink() => PolymorphicReference.Create(Id, ObjectType.MailLogM);
    
    private static MailLogM Parser(DataReaderParserContext Context)
    {
        // The direction decides which of the four sender and recipient properties get the user and
        // contact ids read below.
        var Direction               = MailLogMDirections.Parse(Context.TryParseString(FieldNames.MailLog.MailDirection, true));
        // All four slots start as NullString so that the ones not chosen by the direction keep
        // that value.
        var FromUserId              = NullString;
        var FromContactId           = NullString;
        var ToUserId                = NullString;
        var ToContactId             = NullString;
        var UserId                  = Context.TryParseId(FieldNames.MailLog.UserId);
        var ContactId               = Context.TryParseId(FieldNames.MailLog.ContactId);

        // For a Received entry the user is the recipient and the contact the sender; for Sent it
        // is the reverse; for Unknown, none of the four is filled.
        if (Direction is MailLogMDirection.Received)
        {
            ToUserId = UserId;
            FromContactId = ContactId;
        }
        else if (Direction is MailLogMDirection.Sent)
        {
            FromUserId = UserId;
            ToContactId = ContactId;
        }
        
        // Parent is built from either the EmailM or the MailLogM id column, and Date combines
        // separate date and time fields.
        return new MailLogM
        {
            Id                  = Context.TryParseString(FieldNames.MailLog.Id, true),
            Date                = Context.TryParseDateTime(FieldNames.MailLog.Date, FieldNames.MailLog.Date_Time),
            MailTypeId          = Context.TryParseId(FieldNames.MailLog.MailTypeId),
            From_ContactId      = FromContactId,
            From_UserId         = FromUserId,
            To_ContactId        = ToContactId,
            To_UserId           = ToUserId,
            Created_By_UserId   = Context.TryParseId(FieldNames.MailLog.Created_By_UserId),
            Subject             = Context.TryParseString(FieldNames.MailLog.Subject, true),
            DescriptionNoteId   = Context.TryParseId(FieldNames.MailLog.DescriptionNoteId),
            Parent              = Context.PolymorphicId(FieldNames.MailLog.Parent_EmailMId, FieldNames.MailLog.Parent_MailLogMId),
            Container           = Context.PolymorphicId(FieldNames.Email.Container_LegalCaseId, FieldNames.Email.Container_MatterId)
        };
    }

    public static IAsyncEnumerable<MailLogM> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query comes from TableNames.QueryAll for this record type.
        var Command = TableNames.QueryAll<MailLogM>();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parse, Command, Token);
        // The local function adapts the private Parser to the delegate LegacyParser.ListAsync
        // takes.
        MailLogM Parse(DataReaderParserContext Context) => Parser(Context);
    }
}
