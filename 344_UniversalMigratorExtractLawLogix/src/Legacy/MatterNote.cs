/*
 * Maps rows of the legacy matter note query into immutable MatterNote records keyed by a long Id.
 * ListAsync passes the query text from LawLogixC.MatterNote.List and the private Parser delegate
 * to LegacyParser.ListAsync, which returns the records as an async stream. ToString and
 * PrintMembers build a record-style text form, with the base record's members written ahead of the
 * note fields.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal record MatterNote : global::UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
    public required long Matter_Id { get; init; }
    public required string Description { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateTime? Updated_At { get; init; }

    #region Debug
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(
      global::System.DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Description)
        .Postfix.Add(Matter_Id)
      ;
    #endregion

    #region Parsing
    /// <summary>
    /// Reads each field from the context by its LawLogixC column name. Both timestamps use the
    /// shared Generics column names rather than note-specific ones, and both pass through OldIsNull
    /// before being stored as nullable values.
    /// </summary>
    private static MatterNote Parser(DataReaderParserContext Context)
      => new()
      {
        Id = Context.TryParseLong(LawLogixC.MatterNote.Id),
        Matter_Id = Context.TryParseLong(LawLogixC.MatterNote.Matter_Id),
        Description = Context.TryParseString(LawLogixC.MatterNote.Description),
        Created_At = Context.TryParseDateTime(LawLogixC.Generics.Created_At).OldIsNull(),
        Updated_At = Context.TryParseDateTime(LawLogixC.Generics.Updated_At).OldIsNull(),
      }
    ;

    public static IAsyncEnumerable<MatterNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
      string x = LawLogixC.MatterNote.List;

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, x, Token);
    }
    #endregion

    #region Parts
    /// <inheritdoc/>
    public override string ToString()
    {
      StringBuilder x = new();

      x.Append(LawLogixC.MatterNote.TypeName);
      x.Append(Symbols.BraceOpen);

      // PrintMembers here always returns true, so a space is always appended before the closing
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
      // A comma separates the base members from the note fields only when the base call reports
      // that it wrote something.
      if (base.PrintMembers(builder))
        builder.Append(Symbols.Comma);

      builder.Append(LawLogixC.MatterNote.MatterId);
      builder.Append(Matter_Id);

      builder.Append(LawLogixC.MatterNote.DescriptionValue);
      builder.Append(Description);

      builder.Append(LawLogixC.MatterNote.Created);
      builder.Append(Created_At);

      builder.Append(LawLogixC.MatterNote.Updated);
      builder.Append(Updated_At);
      return true;
    }
    #endregion
}
