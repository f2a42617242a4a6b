/*
 * Reads legacy matter-note rows from tblMatterNotes and turns each into an immutable MatterNote
 * record. ListAsync hands the SQL text and the static Parser to LegacyParser.ListAsync. That call
 * yields the records as an async stream, which is then passed through WhereIdIsNotDefaultAsync.
 * Parser reads each column by the alias given in the query. ToString and PrintMembers replace the
 * record's generated text, so the base members print first and the note fields follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

record MatterNote : LegacyBase<long>
{
  /// <summary>
  /// Filled from the same parsed CreationDate value as Created_At, so the two are equal for every
  /// record built by Parser.
  /// </summary>
  public required DateOnly? Date { get; init; }
  public required string MatterId { get; init; }
  public required long Contact_Id { get; init; }
  public required long Category_Id { get; init; }
  public required bool IsDeleted { get; init; }
  public required long Priority { get; init; }
  public required string? Subject { get; init; }
  public required string? Description { get; init; }
  public required DateOnly? Created_At { get; init; }
  public required long Created_By_Id { get; init; }
  /// <summary>
  /// The only timestamp with a time part; Parser joins the ModifiedDate and ModifiedTime columns to
  /// build it.
  /// </summary>
  public required DateTime? Updated_At { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
    .GetDebuggerDisplayBuilder(Builder)
    .Postfix.AddExpression(MatterId)
    .Postfix.AddExpression(Contact_Id)
    .Postfix.AddExpression(Category_Id)
    .Data.Add(Description)
    .Data.Add(Subject);

  private static MatterNote Parser(DataReaderParserContext Context) 
  {
    // Parsed once and shared by Date and Created_At; CreationDate is the query's alias for the
    // Date column, which the query also selects unaliased.
    var dateCreatedAt = Context.TryParseCustomDate(x => x.CreationDate);
    return new MatterNote
    {
      Id = Context.TryParseLong(x => x.Id),
      Date = dateCreatedAt,
      MatterId = Context.TryParseString(x => x.CaseId, true),
      Contact_Id = Context.TryParseLong(x => x.CompanyId),
      Category_Id = Context.TryParseLong(x => x.TypeId),
      IsDeleted = Context.TryParseBool(x => x.Deleted),
      Priority = Context.TryParseLong(x => x.Priority),
      Subject = Context.TryParseString(x => x.Name, true),
      Description = Context.TryParseString(x => x.Description, true),
      Created_At = dateCreatedAt,
      Created_By_Id = Context.TryParseLong(x => x.CreatedBy),
      Updated_At = Context.TryParseCustomDateTime(x => x.ModifiedDate, x => x.ModifiedTime),
      Raw_Content = Context.TryParseAllValues(),
    };
  }

  public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // Each alias here is the name that Parser's lambdas read: Cancelled as [Deleted] feeds
    // IsDeleted, and Urgent as [Priority] feeds Priority.
    const string Query = @"SELECT MatterNoteId AS [Id]
                                , Date
                                , CaseFileId AS [CaseId]
                                , CompanyId
                                , TypeId
                                , Cancelled as [Deleted]
                                , Urgent as [Priority]
                                , Subject as [Name]
                                , Notes as [Description]
                                , Date as [CreationDate]
                                , CreatedBy
                                , TimeOfDate as [Time]
                                , ModifiedDate
                                , ModifiedTime
                             FROM tblMatterNotes";
    return LegacyParser
      .ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
      .WhereIdIsNotDefaultAsync();
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    // The raw string starts with four spaces, giving text shaped like "    MatterNote { ... }".
    Builder.Append($$"""    {{nameof(MatterNote)}} {""");
    // PrintMembers here always returns true, so a space always sits before the closing brace.
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    // Base members come first, and the comma is added only when the base wrote something, so the
    // note fields never start with a stray separator.
    if (base.PrintMembers(builder))
      builder.Append(", ");
    builder.Append($"{nameof(Date)} = ");
    // A null nullable value appends nothing, so a missing date prints as "Date = " followed
    // directly by the next comma.
    builder.Append(Date);
    builder.Append($", {nameof(MatterId)} = ");
    builder.Append(MatterId);
    builder.Append($", {nameof(Contact_Id)} = ");
    builder.Append(Contact_Id);
    builder.Append($", {nameof(Category_Id)} = ");
    builder.Append(Category_Id);
    builder.Append($", {nameof(IsDeleted)} = ");
    builder.Append(IsDeleted);
    builder.Append($", {nameof(Priority)} = ");
    builder.Append(Priority);
    builder.Append($", {nameof(Subject)} = ");
    builder.Append(Subject);
    builder.Append($", {nameof(Description)} = ");
    builder.Append(Description);
    builder.Append($", {nameof(Created_At)} = ");
    builder.Append(Created_At);
    builder.Append($", {nameof(Created_By_Id)} = ");
    builder.Append(Created_By_Id);
    builder.Append($", {nameof(Updated_At)} = ");
    builder.Append(Updated_At);
    // Returning true tells ToString that members were written, which makes it add the space before
    // the brace.
    return true;
  }
}
