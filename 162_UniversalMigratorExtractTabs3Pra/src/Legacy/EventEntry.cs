using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

/// <summary>
/// File-scoped, so each file can declare its own QueryConstants in the same namespace without a
/// name clash; Location.cs has one too.
/// </summary>
file static class QueryConstants
{
    /// <summary>
    /// Only rows whose RecordType is 'E' come back, so other record types in CalEvents never become
    /// EventEntry records. SELECT * leaves column choice to the parser, so added or renamed columns
    /// only matter where the parser reads them.
    /// </summary>
    public const string ListQuery = @"
SELECT *
FROM [dbo].[CalEvents]
WHERE [RecordType] = 'E'
";
}

/// <summary>
/// Represents an entry within a Tabs3 Practice Master database's CalEvents table.
/// </summary>
internal record EventEntry
    : LegacyRecord<long>
{
    /// <summary>
    /// Gets the foreign key to the parent <see cref="Matter"/>.
    /// </summary>
    [MaybeNull]
    public required string MatterId { get; init; }

    /// <summary>
    /// Gets the foreign key to the user performing the activity.
    /// </summary>
    [MaybeNull]
    public required string User_ReferenceCode { get; init; }

    /// <summary>
    /// Gets an immutable list of the reference codes of the users participating in the event.
    /// </summary>
    public required ImmutableArray<string> ParticipatingUsers_ReferenceCode { get; init; }

    /// <summary>
    /// Gets a foreign key reference to the <see cref="Contact"/> participant of the event.
    /// </summary>
    [MaybeNull]
    public required string Contact_RpKey { get; init; }

    /// <summary>
    /// Gets a foreign key reference to the <see cref="CalendarCategory"/> of the event.
    /// </summary>
    [MaybeNull]
    public required string CalendarCategory_ReferenceCode { get; init; }

    /// <summary>
    /// Gets the date the event was completed.
    /// </summary>
    public required DateOnly? DateCompleted { get; init; }

    /// <summary>
    /// Gets the date of the event's start.
    /// </summary>
    public required DateTime? Date_From { get; init; }

    /// <summary>
    /// Gets the date of the event's end.
    /// </summary>
    public required DateTime? Date_Till { get; init; }

    /// <summary>
    /// Gets an enumerated type of the event's type.
    /// </summary>
    public required EventEntryType Type { get; init; }

    /// <summary>
    /// Gets the flag determining whether the event is private.
    /// </summary>
    public required bool IsPrivate { get; init; }

    /// <summary>
    /// Gets an enumerated type of the event's priority.
    /// </summary>
    public required EventEntryPriority Priority { get; init; }

    /// <summary>
    /// Gets a variable-length string description of the event.
    /// </summary>
    [MaybeNull]
    public required string Description { get; init; }

    /// <summary>
    /// Gets the date of the first reminder.
    /// </summary>
    public required DateOnly? ReminderDate1 { get; init; }

    /// <summary>
    /// Gets the date of the second reminder.
    /// </summary>
    public required DateOnly? ReminderDate2 { get; init; }

    /// <summary>
    /// Gets the date of the third reminder.
    /// </summary>
    public required DateOnly? ReminderDate3 { get; init; }

    /// <summary>
    /// Gets the legacy flag value determining the event's status within the application system.
    /// </summary>
    [MaybeNull]
    public required string Status { get; init; }

    /// <summary>
    /// Gets information on the event's creation time.
    /// </summary>
    public required DateTime? Created_At { get; init; }

    /// <summary>
    /// Gets information on the event's last inserted or updated time.
    /// </summary>
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Gets the foreign key to the <see cref="User"/> that created the event.
    /// </summary>
    [MaybeNull]
    public required string Created_By_ReferenceCode { get; init; }

    /// <summary>
    /// Gets the foreign key to the <see cref="User"/> that updated or created the event.
    /// </summary>
    [MaybeNull]
    public required string Updated_By_ReferenceCode { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Description)
            .Status.IsPrivate(IsPrivate);

    /// <summary>
    /// Returns a singular <see cref="EventEntry"/> parsed from the current row of the data reader.
    /// </summary>
    /// <param name="Context">Provides a typed context of the data reader's current readable state.</param>
    /// <returns>Returns a singular <see cref="EventEntry"/> parsed from the <see cref="DataReaderParserContext"/>.</returns>
    private static EventEntry Parser(DataReaderParserContext Context)
    {
        // parse the legacy values for CreatedAt
        var createdAt = Context.TryParseDateTime(L.A.TimerExceptionCreatedAt).OldIsNull();

        // Read alongside createdAt so both audit timestamps are ready for the fallbacks in the
        // initializer below.
        var updatedAt = Context.TryParseDateTime(L.A.TimerExceptionModifiedAt).OldIsNull();

        // The creator and updater codes are read here and not assigned directly, because each is
        // merged with a second column before it reaches the record.
        var createdByRefCode = Context.TryParseString(L.A.TimerExceptionCreatedByReferenceCode, true);

        // Kept apart from the property so it can be combined with updatedUserRef further down.
        var updatedByRefCode = Context.TryParseString(L.A.TimerExceptionUpdatedByReferenceCode, true);

        // parse a raw value for the start
        var start = Context.TryParseDateTime(L.A.TimerExceptionDate, L.A.TimerDate).OldIsNull();

        // parse a raw value for the end
        var end = Context.TryParseDateTime(L.A.TimerExceptionComplete, L.A.TimerDateComplete).OldIsNull();

        // parse a raw value for user reference
        var userRef = Context.TryParseString(L.A.TimerExceptionLeadUserReferenceCode, true);

        // parse a raw value for user reference
        var updatedUserRef = Context.TryParseString(L.A.CalendarDateLeadUserReferenceCode, true);

        // Created_At and Updated_At take the first non-null of their audit value and the event
        // start or end. For example, with a null createdAt and a start of 9:00, Created_At is
        // 9:00. The two reference codes are merged the same way, taking the first code that is not
        // blank. So changing the order in those arrays changes which source wins.
        return new()
        {
            Id = Context.TryParseLong(L.A.Id),
            MatterId = Context.TryParseString(L.A.MatterId, true),
            User_ReferenceCode = Context.TryParseString(L.A.CreatedByReferenceCode, true),

            ParticipatingUsers_ReferenceCode = ImmutableCollectionsMarshal.AsImmutableArray(
                Context.TryParseString(L.A.TimerExceptionParticipantsUserReferenceCodes, true)
                    .SplitPipe(StringSplitOptions.RemoveEmptyEntries)
                    .Distinct().Order().ToArray()),

            Contact_RpKey = Context.TryParseString(L.A.ContactReferenceCode, true),
            CalendarCategory_ReferenceCode = Context.TryParseString(L.A.CalendarCategoryReferenceCode, true),

            Date_From = Context.TryParseDateTime(L.A.DateStart, L.A.TimerDate).OldIsNull(),

            Date_Till = Context.TryParseDateTime(L.A.DateStart, L.A.TimerComplete).OldIsNull(),

            DateCompleted = Context.TryParseDateOnly(L.A.DateCompleted).OldIsNull(),

            Type = EventEntryTypes
                .Parse(Context.TryParseString(L.A.Type, true)),

            IsPrivate = Context.TryParseBool(L.A.IsPrivate),

            Priority = EventEntryPriorities
                .Parse(Context.TryParseLong(L.A.Priority)),

            Description = Context.TryParseString(L.A.Description, true),

            ReminderDate1 = Context.TryParseDateOnly(L.A.ReminderDate1),
            ReminderDate2 = Context.TryParseDateOnly(L.A.ReminderDate2),
            ReminderDate3 = Context.TryParseDateOnly(L.A.ReminderDate3),

            Status = Context.TryParseString(L.A.Active, true),

            Created_At = new[] { createdAt, start }.SkipNulls().FirstOrDefault(),
            Updated_At = new[] { updatedAt, end }.SkipNulls().FirstOrDefault(),

            Created_By_ReferenceCode = new[] { createdByRefCode, userRef }
                .WhereIsNotBlank().Coalesce(),

            Updated_By_ReferenceCode = new[] { updatedByRefCode, updatedUserRef }
                .WhereIsNotBlank().Coalesce()
        };
    }

    /// <summary>
    /// Lists lazily the <see cref="EventEntry"/> entries as an <see cref="IAsyncEnumerable{T}"/>.
    /// </summary>
    /// <param name="ConnectionString">Defines the connection string to the source.</param>
    /// <param name="ConnectionType">Defines the connection type to the source.</param>
    /// <param name="Token">Can be used to propagate notification that operations should be canceled.</param>
    /// <returns>Returns the lazy async enumerable.</returns>
    public static IAsyncEnumerable<EventEntry> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query is a constant, so every call reads the same row set, with no parameters.
        var query = QueryConstants.ListQuery;
        
        // Nothing runs here. The connection and the parsing happen only when the caller enumerates
        // the result, and each row goes through Parser.
        var results = LegacyParser
            .ListAsync(
                ConnectionString: ConnectionString,
                Parser: Parser,
                ConnectionType: ConnectionType,
                Query: query,
                Token: Token);
            
        // Returned without buffering. Each enumeration runs the query again.
        return results;
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // Replaces the record's generated ToString so the output keeps the same "EventEntry { ...
        // }" shape while using the PrintMembers override below.
        var builder = new StringBuilder();

        // start
        builder.Append("EventEntry {");

        // print the members
        if (PrintMembers(builder))
        {
            // if there is any more data, append a space
            builder.Append(' ');
        }

        // append the ending indicator
        builder.Append('}');

        // The space before the closing brace is only added when PrintMembers reports that it wrote
        // something.
        return builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // print the superclass's members
        if (base.PrintMembers(builder))
        {
            // if there is any more data, append a separator
            builder.Append(", ");
        }

        // vars
        builder.Append("MatterId = ");
        // Nullable strings are appended as they are, so a null shows as nothing after "= ".
        builder.Append(MatterId);

        // vars
        builder.Append(", User_ReferenceCode = ");
        builder.Append(User_ReferenceCode);

        // vars
        builder.Append(", ParticipatingUsers_ReferenceCode = ");
        // Calls ToString on the ImmutableArray itself, so the output shows the array rather than
        // the individual codes.
        builder.Append(ParticipatingUsers_ReferenceCode.ToString());

        // vars
        builder.Append(", Contact_RpKey = ");
        builder.Append(Contact_RpKey);

        // vars
        builder.Append(", CalendarCategory_ReferenceCode = ");
        builder.Append(CalendarCategory_ReferenceCode);

        // vars
        builder.Append(", DateCompleted = ");
        // The nullable dates print as an empty string when they have no value.
        builder.Append(DateCompleted.ToString());

        // vars
        builder.Append(", Date_From = ");
        builder.Append(Date_From.ToString());

        // vars
        builder.Append(", Date_Till = ");
        builder.Append(Date_Till.ToString());

        // vars
        builder.Append(", Type = ");
        builder.Append(Type.ToString());

        // vars
        builder.Append(", IsPrivate = ");
        builder.Append(IsPrivate.ToString());

        // vars
        builder.Append(", Priority = ");
        builder.Append(Priority.ToString());

        // vars
        builder.Append(", Description = ");
        builder.Append(Description);

        // vars
        builder.Append(", ReminderDate1 = ");
        builder.Append(ReminderDate1.ToString());

        // vars
        builder.Append(", ReminderDate2 = ");
        builder.Append(ReminderDate2.ToString());

        // vars
        builder.Append(", ReminderDate3 = ");
        builder.Append(ReminderDate3.ToString());

        // vars
        builder.Append(", Status = ");
        builder.Append(Status);

        // vars
        builder.Append(", Created_At = ");
        builder.Append(Created_At.ToString());

        // vars
        builder.Append(", Updated_At = ");
        builder.Append(Updated_At.ToString());

        // vars
        builder.Append(", Created_By_ReferenceCode = ");
        builder.Append(Created_By_ReferenceCode);

        // vars
        builder.Append(", Updated_By_ReferenceCode = ");
        builder.Append(Updated_By_ReferenceCode);

        // Always returns true because at least the field list has been written, which tells
        // ToString to add the trailing space.
        return true;
    }
}
