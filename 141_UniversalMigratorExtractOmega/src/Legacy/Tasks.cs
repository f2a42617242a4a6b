/*
 * Reads the rows of the OFC_Tasks table into Tasks records. ListAsync passes the connection
 * details and a select query to LegacyParser.ListAsync, which hands each row to Parser. Parser
 * maps the columns onto the record's properties by name. Each date column is read as a DateOnly
 * and passed through OldIsNull before it is stored.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

/// <remarks>
/// Table: [OFC_Tasks]
/// ID	int	No
/// IsActive	bit	Yes
/// UserID	int	Yes
/// TaskPriorityID	int	No
/// AssignedByUserID	int	No
/// ContactID?	int	Yes
/// Name	nvarchar(50)	Yes
/// Description	text	Yes
/// DateNextAlerted	datetime	Yes
/// DateDue	datetime	Yes
/// DateCompleted	datetime	Yes
/// DateCreated	datetime	Yes
/// CreatedByUserID	int	No
/// </remarks>
record Tasks : LegacyRecord<long>
{
    public required bool   IsActive              { get; init; }
    public required long   UserId                { get; init; }
    public required long   PriorityId            { get; init; }
    public required long   AssignedBy_UserId     { get; init; }
    public required long   ContactId             { get; init; }
    public required string Subject               { get; init; }
    public required string Description           { get; init; }
    /// <summary>
    /// These dates hold only the day. Any time of day in the datetime columns is lost here, and
    /// later code converts them with TargetTimeZone.
    /// </summary>
    public required DateOnly?   Date_Reminder       { get; init; }
    public required DateOnly?   Date_Due_At         { get; init; }
    public required DateOnly?   Date_Completed      { get; init; }
    public required DateOnly?   Created_At          { get; init; }
    public required long   Created_ById          { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Subject)
        ;

    /// <summary>
    /// Names here are the source column names: Name fills Subject, TaskPriorityID fills PriorityId
    /// and DateNextAlerted fills Date_Reminder. The Id comes from Context.Id() rather than a named
    /// column.
    /// </summary>
    private static Tasks Parser(DataReaderParserContext Context)
        => new()
        {
            Id                 = Context.Id(),
            IsActive           = Context.TryParseBool("IsActive"),
            UserId             = Context.TryParseLong("UserID"),
            PriorityId         = Context.TryParseLong("TaskPriorityID"),
            AssignedBy_UserId  = Context.TryParseLong("AssignedByUserID"),
            ContactId          = Context.TryParseLong("ContactID"),
            Subject            = Context.TryParseString("Name", true),
            Description        = Context.TryParseString("Description", true),
            Date_Reminder      = Context.TryParseDateOnly("DateNextAlerted").OldIsNull(),
            Date_Due_At        = Context.TryParseDateOnly("DateDue").OldIsNull(),
            Date_Completed     = Context.TryParseDateOnly("DateCompleted").OldIsNull(),
            Created_At         = Context.TryParseDateOnly("DateCreated").OldIsNull(),
            Created_ById       = Context.TryParseLong("CreatedByUserID"),
        }
        ;

    /// <summary>
    /// The query names ID ahead of the * expansion, so the ID column comes first in each row even
    /// though * returns it again.
    /// </summary>
    public static IAsyncEnumerable<Tasks> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
        => LegacyParser.ListAsync<Tasks>(
            ConnectionString,
            ConnectionType,
            Parser,
            """
            select
                ID,
                *
            from
                OFC_Tasks
            """,
            Token
        )
    ;
}
