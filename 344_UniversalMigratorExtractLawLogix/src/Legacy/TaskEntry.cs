/*
 * Maps rows of the legacy task query into TaskEntry records that carry client, matter and user
 * ids, text fields, a priority and a set of dates. ListAsync passes the query text and the private
 * Parser delegate to LegacyParser.ListAsync to stream the records asynchronously. Parser also
 * derives Stage from whether a completion date is present, so Stage is not read from a column.
 * ToString and PrintMembers produce a record-style text with the base members first.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record TaskEntry : global::UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
    public required long Client_Id { get; init; }
    public required long Created_By_Id { get; init; }
    public required long AssignedToUser_Id { get; init; }
    public required long EnteredByUser_Id { get; init; }
    public required long OtherUser_Id { get; init; }
    public required long Matter_Id { get; init; }
    /// <summary>
    /// Derived in Parser rather than loaded: Completed when Completed_At has a value, otherwise
    /// InProgress.
    /// </summary>
    public required TaskEntryPacketStage Stage { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required double Priority { get; init; }
    public required string Extra_Content { get; init; }
    /// <summary>
    /// These dates have no time part and are read with TryParseDateOnly, while Created_At and
    /// Updated_At keep full DateTime values.
    /// </summary>
    public required DateOnly? Expires_At { get; init; }
    public required DateOnly? Due_At { get; init; }
    public required DateOnly? Completed_At { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    #region Debug
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(
      global::System.DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Subject)
      ;
    #endregion

    #region Parsing
    private static TaskEntry Parser(DataReaderParserContext Context)
    {
      // Parsed once up front so that Completed_At and Stage come from the same value. A row with a
      // completion date gives Completed, and a null result gives InProgress.
      DateOnly? completedAt = Context.TryParseDateOnly(LawLogixC.TaskEntry.Completed_At).OldIsNull();

      // Created_At and Updated_At are parsed with the explicit format constants from
      // LawLogixC.TaskEntry instead of a default format.
      return new()
      {
        Id = Context.TryParseLong(LawLogixC.TaskEntry.Id),
        Client_Id = Context.TryParseLong(LawLogixC.TaskEntry.Client_Id),
        Matter_Id = Context.TryParseLong(LawLogixC.TaskEntry.Matter_Id),
        Created_By_Id = Context.TryParseLong(LawLogixC.TaskEntry.Created_By_Id),
        AssignedToUser_Id = Context.TryParseLong(LawLogixC.TaskEntry.AssignedToUser_Id),
        EnteredByUser_Id = Context.TryParseLong(LawLogixC.TaskEntry.EnteredByUser_Id),
        OtherUser_Id = Context.TryParseLong(LawLogixC.TaskEntry.OtherUser_Id),
        Stage = completedAt.HasValue ? TaskEntryPacketStage.Completed : TaskEntryPacketStage.InProgress,
        Subject = Context.TryParseString(LawLogixC.TaskEntry.Subject),
        Description = Context.TryParseString(LawLogixC.TaskEntry.Description),
        Priority = Context.TryParseDouble(LawLogixC.TaskEntry.Priority),
        Extra_Content = Context.TryParseString(LawLogixC.TaskEntry.ExtraContent),
        Expires_At = Context.TryParseDateOnly(LawLogixC.TaskEntry.ExpiresAt),
        Due_At = Context.TryParseDateOnly(LawLogixC.TaskEntry.DueAt),
        Completed_At = completedAt,
        Created_At = Context.TryParseDateTime(LawLogixC.TaskEntry.Created_At, LawLogixC.TaskEntry.Created_At_Format).OldIsNull(),
        Updated_At = Context.TryParseDateTime(LawLogixC.TaskEntry.Updated_At, LawLogixC.TaskEntry.Updated_At_Format).OldIsNull(),
      }
      ;
    }

    /// <summary>
    /// Returns the stream from LegacyParser without enumerating it here, and the token is forwarded
    /// unchanged.
    /// </summary>
    public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
      string x = LawLogixC.TaskEntry.List;

      return LegacyParser.ListAsync<TaskEntry>(ConnectionString, ConnectionType, Parser, x, Token);
    }
    #endregion

    #region Parts
    /// <inheritdoc/>
    public override string ToString()
    {
      StringBuilder x = new();

      x.Append(LawLogixC.TaskEntry.TypeName);
      x.Append(Symbols.BraceOpen);

      // PrintMembers always returns true here, so a space is always placed before the closing
      // brace.
      if (PrintMembers(x))
        x.Append(Symbols.Whitespace);

      x.Append(Symbols.BraceClose);
      return x.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(
      StringBuilder builder)
    {
      // Base members print first, followed by a comma only when the base call reports that it
      // wrote any.
      if (base.PrintMembers(builder))
        builder.Append(Symbols.Comma);

      builder.Append(LawLogixC.TaskEntry.ClientId);
      builder.Append(Client_Id);

      builder.Append(LawLogixC.TaskEntry.CreatedById);
      builder.Append(Created_By_Id);

      builder.Append(LawLogixC.TaskEntry.AssignedToUserId);
      builder.Append(AssignedToUser_Id);

      builder.Append(LawLogixC.TaskEntry.EnteredByUserId);
      builder.Append(EnteredByUser_Id);

      builder.Append(LawLogixC.TaskEntry.OtherUserId);
      builder.Append(OtherUser_Id);

      builder.Append(LawLogixC.TaskEntry.MatterId);
      builder.Append(Matter_Id);

      // Stage is printed among the stored fields, although Parser derives it from Completed_At
      // rather than reading it from a column.
      builder.Append(LawLogixC.TaskEntry.Stage);
      builder.Append(Stage);

      builder.Append(LawLogixC.TaskEntry.SubjectValue);
      builder.Append(Subject);

      builder.Append(LawLogixC.TaskEntry.DescriptionValue);
      builder.Append(Description);

      builder.Append(LawLogixC.TaskEntry.PriorityValue);
      builder.Append(Priority);

      builder.Append(LawLogixC.TaskEntry.ExtraContentValue);
      builder.Append(Extra_Content);

      builder.Append(LawLogixC.TaskEntry.ExpiresAtValue);
      builder.Append(Expires_At);

      builder.Append(LawLogixC.TaskEntry.DueAtValue);
      builder.Append(Due_At);

      builder.Append(LawLogixC.TaskEntry.CompletedAtValue);
      builder.Append(Completed_At);

      // The last two labels come from LawLogixC.Generics rather than from the TaskEntry constants
      // used for the other fields.
      builder.Append(LawLogixC.Generics.Created);
      builder.Append(Created_At);

      builder.Append(LawLogixC.Generics.Updated);
      builder.Append(Updated_At);
      return true;
    }
    #endregion
}
