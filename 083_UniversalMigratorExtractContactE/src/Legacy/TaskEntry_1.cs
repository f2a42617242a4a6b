/*
 * Holds one row of the legacy WORKTASK table as an immutable record keyed by a long TaskId.
 * ListAsync passes a fixed ordered query and the private Parser to LegacyParser.ListAsync. Parser
 * builds each record from column values through the reader context, maps the numeric priority to
 * TaskEntryPriority, and sends every date column through the same ContactEase date helper chain.
 * The formatting region writes every member for ToString. The second partial part hand-writes
 * value equality, hashing and the copy constructor, each starting from LegacyRecord and then
 * walking the members in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ContactEase.Legacy
{
  internal partial record TaskEntry_1 :
    UniversalMigrator.Storage.Legacy.LegacyRecord<long>
  {
    /// <summary>
    /// Filled from UNIQUE_NAME by the context's GuidId helper and kept apart from the numeric Id,
    /// which comes from TaskId.
    /// </summary>
    public required string GuidId { get; init; }
    public required long ContactId { get; init; }
    /// <summary>
    /// Read from the SETTING_TYPE column.
    /// </summary>
    public required long TaskCategoryId { get; init; }
    public required string AssignedToId { get; init; }
    public required TaskEntryPriority TaskEntryPriority { get; init; }
    /// <summary>
    /// Read as a number from TASK_COMPLETED, not as a bool.
    /// </summary>
    public required long StatusId { get; init; }
    public required bool IsPrivate { get; init; }
    /// <summary>
    /// Nullable, unlike the other numeric ids; read from Follow_Up_Flag.
    /// </summary>
    public required long? Flag { get; init; }
    public required long SubjectId { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// All six timestamps are nullable, and Parser sets each one through the same conversion chain.
    /// </summary>
    public required DateTime? Start_At { get; init; }
    public required DateTime? Due_At { get; init; }
    public required DateTime? Completed_At { get; init; }
    public required DateTime? Remind_At { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string CreatedById { get; init; }
    public required DateTime? Updated_At { get; init; }

    #region Debugging

    /// <summary>
    /// Shows Description as the main text, then appends TaskCategoryId and ContactId as labelled
    /// postfix values after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description)
        .Postfix.AddExpression(TaskCategoryId, @"TaskCategoryId")
        .Postfix.AddExpression(ContactId, @"ContactId");

    #endregion

    #region Database

    /// <summary>
    /// Several column names differ from the property names: LINK_ID gives ContactId, LINK_SUBJECT
    /// gives SubjectId, END_DATE gives Due_At and DATE_ADDED gives Created_At.
    /// </summary>
    private static TaskEntry_1 Parser(DataReaderParserContext Context)
    {
      return new TaskEntry_1
      {
        Id = Context.TryParseLong(@"TaskId"),
        GuidId = Context.GuidId(@"UNIQUE_NAME"),
        ContactId = Context.TryParseLong(@"LINK_ID"),
        SubjectId = Context.TryParseLong(@"LINK_SUBJECT"),
        Description = Context.TryParseString(@"DESCRIPTION"),
        TaskEntryPriority = TaskEntryPriorities.Parse(Context.TryParseLong(@"PRIORITY")),
        TaskCategoryId = Context.TryParseLong(@"SETTING_TYPE"),
        AssignedToId = Context.TryParseString(@"ASSIGNED_TO"),
        IsPrivate = Context.TryParseBool(@"PRIVATE"),
        StatusId = Context.TryParseLong(@"TASK_COMPLETED"),
        Flag = Context.TryParseLong(@"Follow_Up_Flag"),
        Start_At = Context.ContactEaseParseDateTime(@"START_DATE").OldIsNull(default(DateTime?)),
        Due_At = Context.ContactEaseParseDateTime(@"END_DATE").OldIsNull(default(DateTime?)),
        Completed_At = Context.ContactEaseParseDateTime(@"COMPLETED_DATE").OldIsNull(default(DateTime?)),
        Remind_At = Context.ContactEaseParseDateTime(@"REMINDER_DATE").OldIsNull(default(DateTime?)),
        Created_At = Context.ContactEaseParseDateTime(@"DATE_ADDED").OldIsNull(default(DateTime?)),
        CreatedById = Context.TryParseString(@"CREATED_BY"),
        Updated_At = Context.ContactEaseParseDateTime(@"LAST_MODIFIED_DATE").OldIsNull(default(DateTime?))
      };
    }

    public static IAsyncEnumerable<TaskEntry_1> ListAsync(
      string ConnectionString,
      UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
      CancellationToken Token = default)
    {
      // Rows are ordered by TaskId, so the stream follows the numeric Id.
      const string sql = @"SELECT * FROM [WORKTASK] ORDER BY [TaskId]";

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    #endregion

    #region Formatting

    public override string ToString()
    {
      var builder = new StringBuilder();
      builder.Append(@"TaskEntry");
      builder.Append(@" { ");
      // PrintMembers always returns true, so the output has the form "TaskEntry { members }" and
      // carries the name TaskEntry, not TaskEntry_1.
      if (this.PrintMembers(builder)) builder.Append(@" ");
      builder.Append(@"}");
      return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
      // The separator is added only when the base reports it wrote members of its own.
      if (base.PrintMembers(builder)) builder.Append(@", ");
      builder.Append(@"GuidId = ");
      builder.Append(GuidId);
      builder.Append(@", ");
      builder.Append(@"ContactId = ");
      builder.Append(ContactId.ToString());
      builder.Append(@", ");
      builder.Append(@"TaskCategoryId = ");
      builder.Append(TaskCategoryId.ToString());
      builder.Append(@", ");
      builder.Append(@"AssignedToId = ");
      builder.Append(AssignedToId);
      builder.Append(@", ");
      builder.Append(@"TaskEntryPriority = ");
      builder.Append(this.TaskEntryPriority.ToString());
      builder.Append(@", ");
      builder.Append(@"StatusId = ");
      builder.Append(StatusId.ToString());
      builder.Append(@", ");
      builder.Append(@"IsPrivate = ");
      builder.Append(IsPrivate.ToString());
      builder.Append(@", ");
      builder.Append(@"Flag = ");
      // A null Flag or date prints as an empty value, because Nullable<T>.ToString returns an
      // empty string when it has no value.
      builder.Append(Flag.ToString());
      builder.Append(@", ");
      builder.Append(@"SubjectId = ");
      builder.Append(SubjectId.ToString());
      builder.Append(@", ");
      builder.Append(@"Description = ");
      builder.Append(Description);
      builder.Append(@", ");
      builder.Append(@"Start_At = ");
      builder.Append(Start_At.ToString());
      builder.Append(@", ");
      builder.Append(@"Due_At = ");
      builder.Append(Due_At.ToString());
      builder.Append(@", ");
      builder.Append(@"Completed_At = ");
      builder.Append(Completed_At.ToString());
      builder.Append(@", ");
      builder.Append(@"Remind_At = ");
      builder.Append(Remind_At.ToString());
      builder.Append(@", ");
      builder.Append(@"Created_At = ");
      builder.Append(Created_At.ToString());
      builder.Append(@", ");
      builder.Append(@"CreatedById = ");
      builder.Append(CreatedById);
      builder.Append(@", ");
      builder.Append(@"Updated_At = ");
      builder.Append(Updated_At.ToString());
      return true;
    }

    #endregion
  }

  internal partial record TaskEntry_1 :
    System.IEquatable<TaskEntry_1>
  {
    /// <summary>
    /// Folds the base hash with all seventeen members in declaration order as running * -1521134295
    /// + memberHash. Equal records get equal hashes because Equals uses the same members and
    /// comparers. A new property needs one more step here, in Equals, in the copy constructor and
    /// in PrintMembers.
    /// </summary>
    public override int GetHashCode()
    {
      return ((((((((((((((((base.GetHashCode() * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.GuidId)) * -1521134295
        + EqualityComparer<long>.Default.GetHashCode(this.ContactId)) * -1521134295
        + EqualityComparer<long>.Default.GetHashCode(this.TaskCategoryId)) * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.AssignedToId)) * -1521134295
        + EqualityComparer<TaskEntryPriority>.Default.GetHashCode(this.TaskEntryPriority)) * -1521134295
        + EqualityComparer<long>.Default.GetHashCode(this.StatusId)) * -1521134295
        + EqualityComparer<bool>.Default.GetHashCode(this.IsPrivate)) * -1521134295
        + EqualityComparer<long?>.Default.GetHashCode(this.Flag)) * -1521134295
        + EqualityComparer<long>.Default.GetHashCode(this.SubjectId)) * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.Description)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Start_At)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Due_At)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Completed_At)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Remind_At)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Created_At)) * -1521134295
        + EqualityComparer<string>.Default.GetHashCode(this.CreatedById)) * -1521134295
        + EqualityComparer<DateTime?>.Default.GetHashCode(this.Updated_At);
    }

    public virtual bool Equals(TaskEntry_1? other)
    {
      // Compares the base state first, then each member with its default comparer. Strings compare
      // ordinally and case-sensitively, so "Abc" and "abc" differ. The other! relies on
      // base.Equals having rejected a null other.
      return ((object)this == other) || (base.Equals(other)
        && EqualityComparer<string>.Default.Equals(this.GuidId, other!.GuidId)
        && EqualityComparer<long>.Default.Equals(this.ContactId, other.ContactId)
        && EqualityComparer<long>.Default.Equals(this.TaskCategoryId, other.TaskCategoryId)
        && EqualityComparer<string>.Default.Equals(this.AssignedToId, other.AssignedToId)
        && EqualityComparer<TaskEntryPriority>.Default.Equals(this.TaskEntryPriority, other.TaskEntryPriority)
        && EqualityComparer<long>.Default.Equals(this.StatusId, other.StatusId)
        && EqualityComparer<bool>.Default.Equals(this.IsPrivate, other.IsPrivate)
        && EqualityComparer<long?>.Default.Equals(this.Flag, other.Flag)
        && EqualityComparer<long>.Default.Equals(this.SubjectId, other.SubjectId)
        && EqualityComparer<string>.Default.Equals(this.Description, other.Description)
        && EqualityComparer<DateTime?>.Default.Equals(this.Start_At, other.Start_At)
        && EqualityComparer<DateTime?>.Default.Equals(this.Due_At, other.Due_At)
        && EqualityComparer<DateTime?>.Default.Equals(this.Completed_At, other.Completed_At)
        && EqualityComparer<DateTime?>.Default.Equals(this.Remind_At, other.Remind_At)
        && EqualityComparer<DateTime?>.Default.Equals(this.Created_At, other.Created_At)
        && EqualityComparer<string>.Default.Equals(this.CreatedById, other.CreatedById)
        && EqualityComparer<DateTime?>.Default.Equals(this.Updated_At, other.Updated_At));
    }

    /// <summary>
    /// Records compare this type when matching for equality, so a TaskEntry_1 only equals instances
    /// that report the same contract.
    /// </summary>
    protected override System.Type EqualityContract
    {
      get => typeof(TaskEntry_1);
    }

    /// <summary>
    /// SetsRequiredMembers tells the compiler that every required property is set here. A newly
    /// added required property must also be copied here, or the clone made by a with expression
    /// would leave it at its default.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    protected TaskEntry_1(TaskEntry_1 original)
      : base(original)
    {
      this.GuidId = original.GuidId;
      this.ContactId = original.ContactId;
      this.TaskCategoryId = original.TaskCategoryId;
      this.AssignedToId = original.AssignedToId;
      this.TaskEntryPriority = original.TaskEntryPriority;
      this.StatusId = original.StatusId;
      this.IsPrivate = original.IsPrivate;
      this.Flag = original.Flag;
      this.SubjectId = original.SubjectId;
      this.Description = original.Description;
      this.Start_At = original.Start_At;
      this.Due_At = original.Due_At;
      this.Completed_At = original.Completed_At;
      this.Remind_At = original.Remind_At;
      this.Created_At = original.Created_At;
      this.CreatedById = original.CreatedById;
      this.Updated_At = original.Updated_At;
    }

    /// <summary>
    /// Leaves the required properties to object initializers, as Parser supplies them.
    /// </summary>
    public TaskEntry_1()
    {
    }
  }
}
