/*
 * Reads rows from tblStandardTextInjury into MatterNoteInjury records through
 * LegacyParser.ListAsync. The static Parser builds one record from each row, and the resulting
 * stream is passed through WhereIdIsNotDefaultAsync. ToString and PrintMembers format the record
 * as its base members followed by Matter_Id and Description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

record MatterNoteInjury : LegacyBase<long>
{
  public required string Matter_Id { get; init; }
  public required string? Description { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
    .GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Description)
    .Postfix.AddExpression(Matter_Id);

  private static MatterNoteInjury Parser(DataReaderParserContext Context) => new()
  {
    Id = Context.TryParseLong(x => x.StandardText),
    Matter_Id = Context.TryParseString(x => x.CaseId, true),
    Description = Context.TryParseString(x => x.Description, true),
    Raw_Content = Context.TryParseAllValues(),
  };

  public static IAsyncEnumerable<MatterNoteInjury> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // Notes is aliased to Description because Parser reads x.Description; StandardText and CaseId
    // are read under their own names.
    const string Query = @"SELECT StandardText,
                                  CaseId,
                                  Notes AS [Description]
                             FROM tblStandardTextInjury;";
    return LegacyParser
      .ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
      .WhereIdIsNotDefaultAsync();
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    Builder.Append($$"""    {{nameof(MatterNoteInjury)}} {""");
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    // The comma is written only after base output, so a base that prints nothing leaves "Matter_Id
    // = " first.
    if (base.PrintMembers(builder))
      builder.Append(", ");
    builder.Append($"{nameof(Matter_Id)} = ");
    builder.Append(Matter_Id);
    builder.Append($", {nameof(Description)} = ");
    builder.Append(Description);
    return true;
  }
}
