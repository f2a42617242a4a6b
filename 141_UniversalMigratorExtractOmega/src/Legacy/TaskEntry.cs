/*
 * Loads the active entries of Pegasus_Diary_Table as TaskEntry records keyed by a long Id. Each
 * record carries the owning user, priority, assigner, contact, subject and description, four
 * optional dates and the creator's id. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync, so every column that Parser names must also appear in the SELECT list.
 */
namespace UniversalMigrator.Extract.Omega.Legacy;

internal record TaskEntry : LegacyRecord<long>
{
    public required bool IsActive { get; init; }

    public required long UserId { get; init; }
    public required long PriorityId { get; init; }
    public required long AssignedBy_UserId { get; init; }
    public required long ContactId { get; init; }

    public required string Subject { get; init; }
    public required string Description { get; init; }

    /// <summary>
    /// These four dates are nullable DateOnly values. Each is parsed by TryParseDateOnly and then
    /// passed through OldIsNull with null before it is stored.
    /// </summary>
    public required DateOnly? Date_Reminder { get; init; }
    public required DateOnly? Date_Due_At { get; init; }
    public required DateOnly? Date_Completed { get; init; }
    public required DateOnly? Created_At { get; init; }

    public required long Created_ById { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return
            base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject);
    }

    /// <summary>
    /// Unlike the string-keyed legacy records, Id is read through Context.Id, and the long foreign
    /// keys are read with TryParseLong. Property names differ from column names in places: UserId
    /// comes from Users_Id, PriorityId from WorkPriority_Id and AssignedBy_UserId from AssignedBy.
    /// </summary>
    private static TaskEntry Parser(DataReaderParserContext Context)
    {
        return new TaskEntry()
        {
            Id = Context.Id("Id"),
            IsActive = Context.TryParseBool("IsActive"),

            UserId = Context.TryParseLong("Users_Id"),
            PriorityId = Context.TryParseLong("WorkPriority_Id"),
            AssignedBy_UserId = Context.TryParseLong("AssignedBy"),
            ContactId = Context.TryParseLong("Contact_Id"),

            Subject = Context.TryParseString("Subject", true)!,
            Description = Context.TryParseString("Description", true)!,

            Date_Reminder = Context.TryParseDateOnly("Date_Reminder").OldIsNull(null),
            Date_Due_At = Context.TryParseDateOnly("Date_Due_At").OldIsNull(null),
            Date_Completed = Context.TryParseDateOnly("Date_Completed").OldIsNull(null),
            Created_At = Context.TryParseDateOnly("Created_At").OldIsNull(null),

            Created_ById = Context.TryParseLong("Created_By_Id")
        };
    }

    public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Each selected column matches one name that Parser reads. Adding a property therefore
        // means adding its column here as well as a read in Parser.
        const string QueryText =
            "SELECT " +
            "Id, " +
            "IsActive, " +
            "Users_Id, " +
            "WorkPriority_Id, " +
            "AssignedBy, " +
            "Contact_Id, " +
            "Subject, " +
            "Description, " +
            "Date_Reminder, " +
            "Date_Due_At, " +
            "Date_Completed, " +
            "Created_At, " +
            "Created_By_Id " +
            "FROM Pegasus_Diary_Table " +
            "WHERE IsActive = 1;";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, QueryText, Token);
    }
}
