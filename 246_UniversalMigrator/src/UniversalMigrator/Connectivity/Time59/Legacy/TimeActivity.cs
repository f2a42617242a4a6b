namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// Legacy Time59 Activity
/// </summary> 
/// <remarks>
/// Maps directly to the legacy Time59 Database Object "activity".
/// </remarks>
public record TimeActivity : LegacyRecord<long>
{
    /// <summary>
    /// Login user that owns this time entry.
    /// </summary>
    public required long UserId { get; init; }

    /// <summary>
    /// Address Book entry for the Client.
    /// </summary>
    public required long ContactId { get; init; }

    /// <summary>
    /// Matter for this time entry.
    /// </summary>
    public required long? MatterId { get; init; }

    /// <summary>
    /// User ID of the TimeKeeper which recorded the billing data for this entry.
    /// </summary>
    public required long? TimerUserId { get; init; }

    /// <summary>
    /// TimeKeeper ID; Lawyer, Assistant, Etc being billed.
    /// </summary>
    public required long? TimekeeperId { get; init; }

    /// <summary>
    /// Date for this time entry.
    /// </summary>
    public required DateTime Date { get; init; }

    /// <summary>
    /// Description of what was observed on this date.
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Duration of time observed on this activity.
    /// </summary>
    public required TimeSpan Duration { get; init; }

    /// <summary>
    /// Overridden billable amount for this time entry.
    /// </summary>
    public required decimal Total_Override { get; init; }

    /// <summary>
    /// Is the Total_Override subject to applicable taxes?
    /// </summary>
    public required bool IsTaxable { get; init; }

    /// <summary>
    /// Is this activity free of charge?
    /// </summary>
    public required bool IsFree { get; init; }

    /// <summary>
    /// UTBMS task code for this activity.
    /// </summary>
    public required string Utbms_Task { get; init; }

    /// <summary>
    /// UTBMS activity code for this activity.
    /// </summary>
    public required string Utbms_Activity { get; init; }

    /// <summary>
    /// Date/Time time entry was made so invoices can be chronologically sorted.
    /// </summary>
    public required long Timestamp { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only Description is added to the debugger data, on top of what the base record shows, so
        // long entries stay readable in the debugger view.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Builds one record from the current reader row. The nullable ids (MatterId, TimekeeperId,
    /// TimerUserId) pass through ZeroIsNull, while UserId, ContactId and Timestamp are kept as
    /// read, so only those three may come out null. A new column must be added both to the query
    /// and to this initializer, because every property is required and the object will not compile
    /// without it.
    /// </summary>
    private static TimeActivity Parser(DataReaderParserContext Context)
    {
        return new TimeActivity
        {
            Id = Context.TryParseLong(Properties.ActivityId),
            UserId = Context.TryParseLong(Properties.UserId),
            ContactId = Context.TryParseLong(Properties.ContactId),
            MatterId = Context.TryParseLong(Properties.MatterId).ZeroIsNull(),
            TimekeeperId = Context.TryParseLong(Properties.TimekeeperId).ZeroIsNull(),
            Date = Context.TryParseDateTime(Properties.Date),
            Description = Context.TryParseString(Properties.Description, true),
            Total_Override = Context.TryParseDecimal(Properties.Overriden),
            IsTaxable = Context.TryParseBool(Properties.Taxable),
            IsFree = Context.TryParseBool(Properties.Free),
            TimerUserId = Context.TryParseLong(Properties.TimerUserId).ZeroIsNull(),
            Timestamp = Context.TryParseLong(Properties.Timestamp),
            Duration = Context.TryParseTimeSpan(Properties.Duration, TimeSpanFormat.BinaryMinutes),
            Utbms_Activity = Context.TryParseString(Properties.Utbms_Activity, true),
            Utbms_Task = Context.TryParseString(Properties.Utbms_Task, true)
        };
    }

    /// <summary>
    /// List all entries from the legacy Database.
    /// </summary>
    /// <param name="ConnectionString">Connection string for the database context.</param>
    /// <param name="ConnectionType">Database connection type used to establish connection.</param>
    /// <param name="Token">Allows cancellation of this instruction.</param>
    public static IAsyncEnumerable<TimeActivity> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query text is held in Queries, so the columns it selects must match the Properties
        // names read by Parser.
        const string sQuery = Queries.QueryListActivities;

        // The result is an async stream, so rows are read and parsed as they are enumerated, and
        // the token can stop the read part way through.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sQuery, Token);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // The order here is fixed: the type name, then the opening binding, then the members, then
        // the closing binding. SimpleEnd is added only when PrintMembers reports that it wrote
        // something. This override always returns true, so SimpleEnd is always present.
        StringBuilder Builder = new();
        Builder.Append(nameof(TimeActivity));
        Builder.Append(SpecialBinding.StartPrintMembers);

        if (PrintMembers(Builder))
            Builder.Append(SpecialBinding.SimpleEnd);

        Builder.Append(SpecialBinding.EndPrintMembers);

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma goes in only when the base record wrote members of its own. This stops an empty
        // base from leaving a leading comma in front of UserId.
        if (base.PrintMembers(builder))
            builder.Append(SpecialBinding.Comma);

        builder.Append(nameof(UserId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(UserId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(ContactId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(ContactId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(MatterId));
        builder.Append(SpecialBinding.Assignment);
        // Nullable ids append nothing when they are null, so the output shows "MatterId" followed
        // by an empty value.
        builder.Append(MatterId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(TimerUserId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(TimerUserId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(TimekeeperId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(TimekeeperId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Date));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Date);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Description));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Description);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Duration));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Duration);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Total_Override));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Total_Override);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(IsTaxable));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(IsTaxable);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(IsFree));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(IsFree);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Utbms_Task));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Utbms_Task);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Utbms_Activity));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Utbms_Activity);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Timestamp));
        builder.Append(SpecialBinding.Assignment);
        // Timestamp is the last member, so no comma follows it. Any new member added after it must
        // first append a comma.
        builder.Append(Timestamp);

        // Always returns true because this record always writes its own members, even when the
        // base wrote none.
        return true;
    }
}
