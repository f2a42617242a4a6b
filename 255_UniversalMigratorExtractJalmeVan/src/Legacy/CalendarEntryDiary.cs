using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// A calendar entry diary (also covers tasks).
/// </summary>
internal record CalendarEntryDiary : LegacyBase<long>
{
    /// <summary>
    /// The identifier of the superior entry.
    /// </summary>
    public required long Parent_Id { get; init; }

    /// <summary>
    /// The identifier of the associated case.
    /// </summary>
    public required string Matter_Id { get; init; }

    /// <summary>
    /// The value of the "DeletedRow" column is kept as read. The query does not filter on it, so
    /// rows with any value of this column are returned.
    /// </summary>
    public required long Deleted { get; init; }

    /// <summary>
    /// The priority of the task.
    /// </summary>
    public required TaskPriority Priority { get; init; }

    /// <summary>
    /// The identifier of the primary contact.
    /// </summary>
    public required Nullable<long> Contact_Id { get; init; }

    /// <summary>
    /// The identifier of the secondary contact.
    /// </summary>
    public required Nullable<long> Contact_Id_2 { get; init; }

    /// <summary>
    /// The identifier of the category.
    /// </summary>
    public required Nullable<long> Category_Id { get; init; }

    /// <summary>
    /// The date from which the diary extract is relevant.
    /// </summary>
    public required Nullable<DateTime> Date_From { get; init; }

    /// <summary>
    /// The duration of the task.
    /// </summary>
    public required Nullable<TimeSpan> Duration { get; init; }

    /// <summary>
    /// Whether the task concerns statute of limitation.
    /// </summary>
    public required Boolean IsStatuteOfLimitation { get; init; }

    /// <summary>
    /// The location where the task is scheduled to take place.
    /// </summary>
    public required string Location { get; init; }

    /// <summary>
    /// The textual description of the task.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// The offset before the task when the reminder should alert.
    /// </summary>
    public required long Reminder_OffsetMinutes { get; init; }

    /// <summary>
    /// The date on which the task was performed.
    /// </summary>
    public required Nullable<DateOnly> Date_Done { get; init; }

    /// <summary>
    /// The date offset before the task when the reminder should alert.
    /// </summary>
    public required long Reminder_OffsetDays { get; init; }

    /// <summary>
    /// Whether the task is private.
    /// </summary>
    public required Boolean IsPrivate { get; init; }

    /// <summary>
    /// The identifier of the associated document.
    /// </summary>
    public required long Document_Id { get; init; }

    /// <summary>
    /// The identifier of the primary document.
    /// </summary>
    public required long Document_Id_Real { get; init; }

    /// <summary>
    /// The identifier of the author.
    /// </summary>
    public required long Created_By_UserId { get; init; }

    /// <summary>
    /// The date and time of creation.
    /// </summary>
    public required Nullable<DateTime> Created_At { get; init; }

    /// <summary>
    /// This adds nothing to the base debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }

    private static CalendarEntryDiary Parser(DataReaderParserContext Context)
    {
        // The category column is read twice: once to set the statute-of-limitation flag and once
        // for Category_Id. Only the value 20 sets the flag, and a null or any other value leaves
        // it false.
        Boolean IsCivilLaw = Context.TryParseLong("VykonavateladUkonu") == 20;
        return new()
        {
            Id = Context.TryParseLong("id"),
            IsPrivate = Context.TryParseBool("Soukromy"),
            Date_From = Context.TryParseCustomDateTime("czDatum", "czCas"),
            Duration = Context.TryParseTimeSpan("czDelka"),
            Description = Context.TryParseString("popis"),
            Parent_Id = Context.TryParseLong("scIdOsob"),
            Matter_Id = Context.TryParseString("recIdSpisy"),
            Deleted = Context.TryParseInt("DeletedRow"),
            Priority = TaskPriorities.Parse(Context.TryParseInt("Priorita")),
            Contact_Id = Context.TryParseLong("recIdOsoby").DefaultIsNull(),
            Contact_Id_2 = Context.TryParseLong("recIdOsoby2").DefaultIsNull(),
            IsStatuteOfLimitation = IsCivilLaw,
            Category_Id = Context.TryParseLong("VykonavateladUkonu"),
            Date_Done = Context.TryParseCustomDate("Oznaceno_DatumUkonu"),
            Reminder_OffsetDays = Context.TryParseLong("int_VP_PripomenoutDne"),
            Reminder_OffsetMinutes = Context.TryParseLong("int_VP_PripomenoutMinuty"),
            Document_Id = Context.TryParseLong("recIdDokumenty"),
            Document_Id_Real = Context.TryParseLong("DokId"),
            Location = Context.TryParseString("Misto"),
            Created_At = Context.TryParseCustomDateTime("timestamp_created", "time_of_created"),
            Created_By_UserId = Context.TryParseLong("createdby_userId"),
            Raw_Content = Context.TryParseAllValues()
        };
    }

    /// <summary>
    /// Lists all diary entries representing tasks.
    /// </summary>
    /// <param name="ConnectionString">The connection string to use.</param>
    /// <param name="ConnectionType">The type of the connection to use.</param>
    /// <param name="Token">A cancellation token to cancel the operation.</param>
    /// <returns>An asynchronous sequence of calendar entry diary objects.</returns>
    public static IAsyncEnumerable<CalendarEntryDiary> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only rows whose Zkratka is 'UK' are listed as tasks, newest first by creation timestamp.
        // The N prefix makes the literal a Unicode string for the comparison.
        String Query = "SELECT * FROM RcpKalendare WHERE Zkratka=N'UK' ORDER BY timestamp_created DESC";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
    }

    public override string ToString()
    {
        StringBuilder Sb = new StringBuilder();
        Sb.Append("CalendarEntryDiary { ");
        if (PrintMembers(Sb))
        {
            Sb.Append(' ');
        }
        Sb.Append('}');
        return Sb.ToString();
    }

    /// <summary>
    /// Lists every mapped field after the base members, in declaration order. It always returns
    /// true.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append("Parent_Id = ");
        builder.Append(Parent_Id);
        builder.Append(", Matter_Id = ");
        builder.Append((object?)Matter_Id);
        builder.Append(", Deleted = ");
        builder.Append(Deleted);
        builder.Append(", Priority = ");
        builder.Append(Priority);
        builder.Append(", Contact_Id = ");
        builder.Append(Contact_Id);
        builder.Append(", Contact_Id_2 = ");
        builder.Append(Contact_Id_2);
        builder.Append(", Category_Id = ");
        builder.Append(Category_Id);
        builder.Append(", Date_From = ");
        builder.Append(Date_From);
        builder.Append(", Duration = ");
        builder.Append(Duration);
        builder.Append(", IsStatuteOfLimitation = ");
        builder.Append(IsStatuteOfLimitation);
        builder.Append(", Location = ");
        builder.Append((object?)Location);
        builder.Append(", Description = ");
        builder.Append((object?)Description);
        builder.Append(", Reminder_OffsetMinutes = ");
        builder.Append(Reminder_OffsetMinutes);
        builder.Append(", Date_Done = ");
        builder.Append(Date_Done);
        builder.Append(", Reminder_OffsetDays = ");
        builder.Append(Reminder_OffsetDays);
        builder.Append(", IsPrivate = ");
        builder.Append(IsPrivate);
        builder.Append(", Document_Id = ");
        builder.Append(Document_Id);
        builder.Append(", Document_Id_Real = ");
        builder.Append(Document_Id_Real);
        builder.Append(", Created_By_UserId = ");
        builder.Append(Created_By_UserId);
        builder.Append(", Created_At = ");
        builder.Append(Created_At);
        return true;
    }
}
