/*
 * Reads the legacy rows that assign users to task entries and turns each row into an immutable
 * record. ListAsync builds a select from the record's type name and passes it, together with the
 * row Parser, to LegacyParser.ListAsync, then returns the resulting async stream.
 */
namespace UniversalMigrator.Extract.ClinicCases.Legacy;

#nullable enable

internal record TaskEntryAssignedUsers : LegacyRecord<long>
{
    public required long? TaskEntry_Id { get; init; }

    public required string? UserName { get; init; }

    public required DateTime? Created_At { get; init; }


    /// <summary>
    /// The debugger label adds UserName before TaskEntry_Id to whatever the base record shows.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(UserName)
            .Data.Add(TaskEntry_Id);
    }


    /// <summary>
    /// Each column is looked up by nameof of the matching property, so renaming a property also
    /// changes the column it reads. The Id comes from the row like every other field.
    /// </summary>
    private static TaskEntryAssignedUsers Parser(DataReaderParserContext Context)
    {
        return new() {
            Id            = Context.TryParseLong(nameof(Id)),

            TaskEntry_Id  = Context.TryParseLong(nameof(TaskEntry_Id)),
            UserName      = Context.TryParseString(nameof(UserName)),
            Created_At    = Context.TryParseDateTime(nameof(Created_At)).OldIsNull(),
        };
    }


    public static IAsyncEnumerable<TaskEntryAssignedUsers> ListAsync(
        string                 ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken      Token = default)
    {
        var
        sql  = SQLParser.Select(nameof(TaskEntryAssignedUsers));

        var
        data = LegacyParser.ListAsync<TaskEntryAssignedUsers>(
            ConnectionString: ConnectionString,
            ConnectionType : ConnectionType,
            Parser         : Parser,
            Query          : sql,
            Token          : Token
        );

        return data;
    }
}

#nullable disable
