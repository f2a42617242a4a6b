/*
 * Reads task rows from a legacy database view and turns each one into an immutable record keyed by
 * its row GUID. ListAsync hands the SQL text and the private Parser delegate to LegacyParser,
 * which yields the records as an async stream. Parser reads each column through the shared row
 * context and turns epoch-second timestamps into local DateTime values. The rest of the type
 * writes out record members by hand: text output, hashing, equality and copying all walk the same
 * seventeen properties in the same order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Extract.ContactEase;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// The string type argument matches the row GUID string that Parser stores as the base Id.
/// </summary>
internal record TaskEntry_2 : LegacyRecord<string>
{
    /// <summary>
    /// Records compare this value during equality, so an instance of a type derived from this one
    /// never equals a plain TaskEntry_2.
    /// </summary>
    protected override Type EqualityContract => typeof(TaskEntry_2);

    public required string GuidId { get; init; }
    public required string ParentGuidId { get; init; }
    public required long TaskCategoryId { get; init; }
    public required string AssignedToId { get; init; }
    public required TaskEntryPriority TaskEntryPriority { get; init; }
    public required long StatusId { get; init; }
    public required bool IsPrivate { get; init; }
    public required long? Flag { get; init; }
    public required long SubjectId { get; init; }
    public required string? Description { get; init; }
    public required DateTime? Start_At { get; init; }
    public required DateTime? Due_At { get; init; }
    public required DateTime? Completed_At { get; init; }
    public required DateTime? Remind_At { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string CreatedById { get; init; }
    public required DateTime? Updated_At { get; init; }

    /// <summary>
    /// Extends the base debugger text with TaskCategoryId and ParentGuidId as postfix expressions
    /// and appends Description as data, so tasks can be told apart in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(TaskCategoryId).Postfix.AddExpression(ParentGuidId).Data.Add(Description);

    /// <summary>
    /// Builds one record from the current row; every required member must be set in the initializer
    /// or the code will not compile.
    /// </summary>
    private static TaskEntry_2 Parser(DataReaderParserContext Context)
    {
        // The GUID is read once and reused, so Id and GuidId always hold the same value.
        var guidId = Context.GuidId();
        // Each date column holds seconds since the Unix epoch: a value above zero is added to
        // 1970-01-01 UTC and converted to local time, so 86400 becomes 1970-01-02 00:00 UTC before
        // conversion, while zero or a negative value gives null before OldIsNull is applied.
        var record = new TaskEntry_2
        {
            // GUID is given from the database. no need to parse it out.
            Id = guidId,
            GuidId = guidId,
            ParentGuidId = Context.GuidId(),
            SubjectId = Context.TryParseLong("ssid"),
            Description = Context.TryParseString("sdesc", true),
            TaskEntryPriority = TaskEntryPriorities.Parse(Context.TryParseLong("spriority_id")),
            TaskCategoryId = Context.TryParseLong("tcateg_id"),
            AssignedToId = Context.TryParseString("suid", true),
            IsPrivate = Context.TryParseBool("bprivate"),
            StatusId = Context.TryParseLong("sstatus_id"),
            Flag = Context.TryParseLong("sflag"),
            Start_At = Context.ContactEaseParseDateTime("tstart_local").OldIsNull(),
            Due_At = Context.ContactEaseParseDateTime("tdue_local").OldIsNull(),
            Completed_At = Context.ContactEaseParseDateTime("tcompleted_local").OldIsNull(),
            Remind_At = Context.ContactEaseParseDateTime("tremind_time").OldIsNull(),
            Created_At = Context.ContactEaseParseDateTime("tcreated").OldIsNull(),
            CreatedById = Context.TryParseString("screatedby_user", true),
            Updated_At = Context.ContactEaseParseDateTime("tmodified").OldIsNull(),
        };
        return record;
    }

    /// <summary>
    /// The query puts a constant literal column named id in front of all of the view's columns on
    /// every row; the stream is produced lazily and can be stopped through Token.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry_2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        => LegacyParser.ListAsync<TaskEntry_2>(ConnectionString, ConnectionType, Parser, """select 'sc:554' as id, * from v4s_all_tentry""", Token);

    /// <summary>
    /// Produces text shaped like "NoOfficialName { ..., GuidId = x, ... }", using the fixed label
    /// instead of the type name.
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append("NoOfficialName")
               .Append(" { ");
        // The space before the closing brace is added only when members were written; this
        // override always reports true.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// The ", " separator is written only when the base class printed members, so the list never
    /// starts with a comma.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        // A null string is appended as nothing, and a null DateTime? or long? turns into an empty
        // string through ToString, so missing values show as "Name = ".
        builder.Append(nameof(GuidId))
        .Append(" = ")
        .Append((object?)GuidId)
        .Append(", ")
        .Append(nameof(ParentGuidId))
        .Append(" = ")
        .Append((object?)ParentGuidId)
        .Append(", ")
        .Append(nameof(TaskCategoryId))
        .Append(" = ")
        .Append(TaskCategoryId.ToString())
        .Append(", ")
        .Append(nameof(AssignedToId))
        .Append(" = ")
        .Append((object?)AssignedToId)
        .Append(", ")
        .Append(nameof(TaskEntryPriority))
        .Append(" = ")
        .Append(TaskEntryPriority.ToString())
        .Append(", ")
        .Append(nameof(StatusId))
        .Append(" = ")
        .Append(StatusId.ToString())
        .Append(", ")
        .Append(nameof(IsPrivate))
        .Append(" = ")
        .Append(IsPrivate.ToString())
        .Append(", ")
        .Append(nameof(Flag))
        .Append(" = ")
        .Append(Flag.ToString())
        .Append(", ")
        .Append(nameof(SubjectId))
        .Append(" = ")
        .Append(SubjectId.ToString())
        .Append(", ")
        .Append(nameof(Description))
        .Append(" = ")
        .Append((object?)Description)
        .Append(", ")
        .Append(nameof(Start_At))
        .Append(" = ")
        .Append(Start_At.ToString())
        .Append(", ")
        .Append(nameof(Due_At))
        .Append(" = ")
        .Append(Due_At.ToString())
        .Append(", ")
        .Append(nameof(Completed_At))
        .Append(" = ")
        .Append(Completed_At.ToString())
        .Append(", ")
        .Append(nameof(Remind_At))
        .Append(" = ")
        .Append(Remind_At.ToString())
        .Append(", ")
        .Append(nameof(Created_At))
        .Append(" = ")
        .Append(Created_At.ToString())
        .Append(", ")
        .Append(nameof(CreatedById))
        .Append(" = ")
        .Append((object?)CreatedById)
        .Append(", ")
        .Append(nameof(Updated_At))
        .Append(" = ")
        .Append(Updated_At.ToString());
        // Returning true tells ToString that members were written, so it adds the space before the
        // closing brace.
        return true;
    }

    /// <summary>
    /// Starts from the base hash, then multiplies by -1521134295 and adds each member's hash in
    /// declaration order, so equal records give equal hashes. A member added to Equals must be
    /// added here too.
    /// </summary>
    public override int GetHashCode() => ((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(GuidId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(ParentGuidId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(TaskCategoryId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(AssignedToId)) * -1521134295 + EqualityComparer<TaskEntryPriority>.Default.GetHashCode(TaskEntryPriority)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(StatusId)) * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPrivate)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Flag)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(SubjectId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Description)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Start_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Due_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Completed_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Remind_At)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(CreatedById)) * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);

    /// <summary>
    /// The reference check short-circuits comparing a record with itself; other's members are read
    /// only after base.Equals has returned true, and then every member is compared with its default
    /// comparer.
    /// </summary>
    public virtual bool Equals(TaskEntry_2? other) => (object)this == other || (base.Equals(other) && EqualityComparer<string?>.Default.Equals(GuidId, other.GuidId) && EqualityComparer<string?>.Default.Equals(ParentGuidId, other.ParentGuidId) && EqualityComparer<long>.Default.Equals(TaskCategoryId, other.TaskCategoryId) && EqualityComparer<string?>.Default.Equals(AssignedToId, other.AssignedToId) && EqualityComparer<TaskEntryPriority>.Default.Equals(TaskEntryPriority, other.TaskEntryPriority) && EqualityComparer<long>.Default.Equals(StatusId, other.StatusId) && EqualityComparer<bool>.Default.Equals(IsPrivate, other.IsPrivate) && EqualityComparer<long?>.Default.Equals(Flag, other.Flag) && EqualityComparer<long>.Default.Equals(SubjectId, other.SubjectId) && EqualityComparer<string?>.Default.Equals(Description, other.Description) && EqualityComparer<DateTime?>.Default.Equals(Start_At, other.Start_At) && EqualityComparer<DateTime?>.Default.Equals(Due_At, other.Due_At) && EqualityComparer<DateTime?>.Default.Equals(Completed_At, other.Completed_At) && EqualityComparer<DateTime?>.Default.Equals(Remind_At, other.Remind_At) && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At) && EqualityComparer<string?>.Default.Equals(CreatedById, other.CreatedById) && EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At));

    /// <summary>
    /// Used by `with` expressions; SetsRequiredMembers lets the copy skip the required-member
    /// check. It copies each value as is, so strings are shared, not duplicated.
    /// </summary>
    [SetsRequiredMembers]
    protected TaskEntry_2(TaskEntry_2 original) : base(original)
    {
        GuidId = original.GuidId;
        ParentGuidId = original.ParentGuidId;
        TaskCategoryId = original.TaskCategoryId;
        AssignedToId = original.AssignedToId;
        TaskEntryPriority = original.TaskEntryPriority;
        StatusId = original.StatusId;
        IsPrivate = original.IsPrivate;
        Flag = original.Flag;
        SubjectId = original.SubjectId;
        Description = original.Description;
        Start_At = original.Start_At;
        Due_At = original.Due_At;
        Completed_At = original.Completed_At;
        Remind_At = original.Remind_At;
        Created_At = original.Created_At;
        CreatedById = original.CreatedById;
        Updated_At = original.Updated_At;
    }

    /// <summary>
    /// Needed by the object initializer in Parser, which supplies every required member.
    /// </summary>
    public TaskEntry_2()
    {
    }
}
