namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// Legacy Time59 Timekeeper
/// </summary>
/// <remarks>
/// Maps directly to the legacy Time59 Database Object "timekeeper".
/// </remarks>
public record Timekeeper : LegacyRecord<long>
{
    /// <summary>
    /// Login user that owns this time keeper unit.
    /// </summary>
    public required long UserId { get; init; }

    /// <summary>
    /// Name of this time keeper.
    /// </summary>
    public required string Name { get; init; } = string.Empty;

    /// <summary>
    /// Class of time keeper, expression of titled roles.
    /// </summary>
    public required string Class { get; init; } = string.Empty;

    /// <summary>
    /// Can this timer keeper currently bill time.
    /// </summary>
    public required bool IsActive { get; init; }

    /// <summary>
    /// Timestamp for when entry was modified.
    /// </summary>
    public required long Timestamp { get; init; }

    /// <inheritdoc />
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Class goes into the Type section and Name into the Data section, so the debugger shows
        // the role next to the person.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Class)
            .Data.Add(Name);
    }

    /// <summary>
    /// Builds one timekeeper from the current reader row. Name and Class are read with the same
    /// flag that the other records use for their text columns. The string.Empty initializers on
    /// those properties are always replaced here, because both are set in the initializer.
    /// </summary>
    private static Timekeeper Parser(DataReaderParserContext Context)
    {
        return new Timekeeper
        {
            Id = Context.TryParseLong(Properties.TimekeeperId),
            UserId = Context.TryParseLong(Properties.UserId),
            Name = Context.TryParseString(Properties.Name, true),
            Class = Context.TryParseString(Properties.Class, true),
            IsActive = Context.TryParseBool(Properties.Active),
            Timestamp = Context.TryParseLong(Properties.Timestamp)
        };
    }

    /// <summary>
    /// List all entries from the legacy Database.
    /// </summary>
    /// <param name="ConnectionString">Connection string for the database context.</param>
    /// <param name="ConnectionType">Database connection type used to establish connection.</param>
    /// <param name="Token">Allows cancellation of this instruction.</param>
    public static IAsyncEnumerable<Timekeeper> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        // The query constant must select every Properties column that Parser reads.
        const string sQuery = Queries.QueryListTimekeepers;

        // The rows are parsed lazily as the stream is enumerated, and the token can cancel the
        // read between rows.
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sQuery, Token);
    }

    /// <inheritdoc />
    public override string ToString()
    {
        // The order must stay as it is: type name, opening binding, members, then SimpleEnd and
        // the closing binding. SimpleEnd is always written, because PrintMembers returns true.
        StringBuilder Builder = new();
        Builder.Append(nameof(Timekeeper));
        Builder.Append(SpecialBinding.StartPrintMembers);

        if (PrintMembers(Builder))
            Builder.Append(SpecialBinding.SimpleEnd);

        Builder.Append(SpecialBinding.EndPrintMembers);

        return Builder.ToString();
    }

    /// <inheritdoc />
    protected override bool PrintMembers(StringBuilder builder)
    {
        // Separates the base members from this record's members only when the base actually wrote
        // something.
        if (base.PrintMembers(builder))
            builder.Append(SpecialBinding.Comma);

        builder.Append(nameof(UserId));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(UserId);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Name));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Name);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Class));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(Class);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(IsActive));
        builder.Append(SpecialBinding.Assignment);
        builder.Append(IsActive);
        builder.Append(SpecialBinding.Comma);
        builder.Append(nameof(Timestamp));
        builder.Append(SpecialBinding.Assignment);
        // Timestamp is the last member and takes no trailing comma, so any new member must add its
        // own leading comma.
        builder.Append(Timestamp);

        // Always true, because UserId through Timestamp are always written.
        return true;
    }
}
