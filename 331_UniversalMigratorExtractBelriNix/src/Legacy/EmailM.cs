/*
 * Maps rows of a legacy email table to immutable EmailM records and streams them through
 * LegacyParser, using a local function that calls Parser for each row. Parser joins separate date
 * and time columns into single DateTime values and builds the container reference from either a
 * legal case column or a matter column. GetLink gives other records a typed reference back to an
 * email.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// <para>IA email</para>
/// </summary>
internal record EmailM : LegacyRecord<string>, IGetLink
{
    /// <summary>
    /// Built by Context.PolymorphicId from two candidate columns, the legal case id and the matter
    /// id.
    /// </summary>
    public required PolymorphicReference Container { get; init; }

    /// <summary><para>Date</para></summary>
    public required DateTime Date { get; init; }

    /// <summary><para>From</para></summary>
    public required string From_UserId { get; init; }

    /// <summary><para>Subject</para></summary>
    public required string Subject { get; init; }

    /// <summary><para>Description and Attachments</para></summary>
    public required string DescriptionNoteId { get; init; }

    /// <summary><para>Created by</para></summary>
    public required string Created_By_UserId { get; init; }

    /// <summary><para>Created at</para></summary>
    public required DateTime Created_At { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);

    /// <summary>
    /// Pairs this record's Id with ObjectType.EmailM so callers can point at it without knowing its
    /// table.
    /// </summary>
    public PolymorphicReference GetLink() => PolymorphicReference.Create(Id, ObjectType.EmailM);
    
    private static EmailM Parser(DataReaderParserContext Context)
    {
        // The single sender column is read once and stored both as the sender and as the creator
        // below, so both properties always hold the same value.
        var UserId                  = Context.TryParseId(FieldNames.Email.From_UserId);

        // Date and Created_At each combine a date field with a separate time field; the Id is read
        // as a string with the true flag rather than through TryParseId.
        return new EmailM
        {
            Id                  = Context.TryParseString(FieldNames.Email.Id, true),
            Date                = Context.TryParseDateTime(FieldNames.Email.Date, FieldNames.Email.Date_Time),
            From_UserId         = UserId,
            Subject             = Context.TryParseString(FieldNames.Email.Subject, true),
            DescriptionNoteId   = Context.TryParseId(FieldNames.Email.DescriptionNoteId),
            Container           = Context.PolymorphicId(FieldNames.Email.Container_LegalCaseId, FieldNames.Email.Container_MatterId),
            Created_At          = Context.TryParseDateTime(FieldNames.Email.Created_At, FieldNames.Email.Created_At_Time),
            Created_By_UserId   = UserId
        };
    }

    public static IAsyncEnumerable<EmailM> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The query comes from TableNames.QueryAll for this record type.
        var Command = TableNames.QueryAll<EmailM>();
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parse, Command, Token);
        // The local function adapts the private Parser to the delegate LegacyParser.ListAsync
        // takes.
        EmailM Parse(DataReaderParserContext Context) => Parser(Context);
    }
}
