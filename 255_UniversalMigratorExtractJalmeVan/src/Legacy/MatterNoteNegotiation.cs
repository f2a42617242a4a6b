/*
 * Reads rows from tblStandardTextNegotiation into MatterNoteNegotiation records, building one per
 * row with the static Parser. The stream from LegacyParser.ListAsync is passed through
 * WhereIdIsNotDefaultAsync. The shape matches the injury records but adds AmountDemanded, parsed
 * as a nullable decimal. ToString and PrintMembers print the base members first, then Matter_Id,
 * AmountDemanded and Description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

record MatterNoteNegotiation : LegacyBase<long>
{
  public required string Matter_Id { get; init; }
  public required decimal? AmountDemanded { get; init; }
  public required string? Description { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
    .GetDebuggerDisplayBuilder(Builder)
    .Data.Add(Description)
    .Postfix.AddExpression(Matter_Id);

  private static MatterNoteNegotiation Parser(DataReaderParserContext Context) => new()
  {
    Id = Context.TryParseLong(x => x.StandardText),
    Matter_Id = Context.TryParseString(x => x.CaseId, true),
    Description = Context.TryParseString(x => x.Description, true),
    AmountDemanded = Context.TryParseDecimal(x => x.AmountDemanded),
    Raw_Content = Context.TryParseAllValues(),
  };

  public static IAsyncEnumerable<MatterNoteNegotiation> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // Only Notes is renamed; AmountDemanded keeps its column name, which is what Parser's
    // x.AmountDemanded reads.
    const string Query = @"SELECT StandardText,
                                  CaseId,
                                  Notes AS [Description],
                                  AmountDemanded
                             FROM tblStandardTextNegotiation;";
    return LegacyParser
      .ListAsync(ConnectionString, ConnectionType, Parser, Query, Token)
      .WhereIdIsNotDefaultAsync();
  }

  public override string ToString()
  {
    var Builder = new StringBuilder();
    // Gives text shaped like "    MatterNoteNegotiation { ... }"; the space before the brace
    // follows from PrintMembers returning true.
    Builder.Append($$"""    {{nameof(MatterNoteNegotiation)}} {""");
    if (PrintMembers(Builder))
      Builder.Append(' ');
    Builder.Append('}');
    return Builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
      builder.Append(", ");
    builder.Append($"{nameof(Matter_Id)} = ");
    builder.Append(Matter_Id);
    builder.Append($", {nameof(AmountDemanded)} = ");
    // The boxed decimal is formatted with the current culture, so 1500.5 may print as "1500.5" or
    // "1500,5", and a null amount prints nothing.
    builder.Append(AmountDemanded);
    builder.Append($", {nameof(Description)} = ");
    builder.Append(Description);
    return true;
  }
}
