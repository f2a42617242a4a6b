namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// Legacy Time59 Activity Note
/// </summary>
/// <remarks>
/// Maps directly to the legacy Time59 Database Object "activity_notes".
/// </remarks>
public record TimeActivityNote : LegacyRecord<long>
{
    /// <summary>
    /// Unique ID of the activity that owns this note.
    /// </summary>
    public required long TimeActivityId { get; init; }

    /// <summary>
    /// Message contents of the note.
    /// </summary>
    public required string Description { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the message text is added to the debugger data, on top of what the base record
        // shows.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Builds one note from the current reader row. TimeActivityId is read from the same ActivityId
    /// column that TimeActivity uses for its Id, and that shared column is what links a note to its
    /// activity.
    /// </summary>
    private static TimeActivityNote Parser(DataReaderParserContext Context)
    {
        return new TimeActivityNote
        {
            Id = Context.TryParseLong(Properties.ActivityNoteId),
            TimeActivityId = Context.TryParseLong(Properties.ActivityId),
            Description = Context.TryParseString(Properties.Message, true)
        };
    }

    /// <summary>
    /// List all entries from the legacy Database.
    /// </summary>
    /// <param name="ConnectionString">Connection string for the database context.</param>
    /// <param name="ConnectionType">Database connection type used to establish connection.</param>
    /// <param name="Token">Allows cancellation of this instruction.</param>
    public static IAsyncEnumerable<TimeActivityNote> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        const string sQuery = Queries.QueryListActivityNotes;

        // The rows are streamed lazily, so the query runs only when the caller enumerates the
        // result.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sQuery, Token);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // The type name, the opening binding, the members and the closing binding must stay in
        // this order. SimpleEnd always appears, because PrintMembers here always returns true.
        StringBuilder Builder = new();
        Builder.Append(nameof(TimeActivityNote));
        Builder.Append(SpecialBinding.StartPrintMembers);

        if (PrintMembers(Builder))
            Builder.Append(SpecialBinding.SimpleEnd);

        Builder.Append(SpecialBinding.EndPrintMembers);

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma is written only when the base record printed members, so the list never starts
        // with a separator.
        if (base.PrintMembers(builder))
            builder.Append(SpecialBinding.Comma);

        builder.Append(nameof(TimeActivityId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(TimeActivityId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Description));
        builder.Append(SpecialBinding.Assignment);
        // Description is the last member, so no comma follows it.
        builder.Append(Description);

        // Returns true to tell ToString that members were written.
        return true;
    }
}
