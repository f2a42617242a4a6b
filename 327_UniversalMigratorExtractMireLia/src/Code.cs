/*
 * Loads every row of the legacy code table into Code records through LegacyParser.ListAsync. The
 * private Parser maps each row's id, type, code, description and audit columns onto the record.
 * CodeTypes supplies two fixed code-type strings, one for practice areas and one for calendar
 * categories. The debugger display appends the reference code and subject to the base display.
 */
using UniversalMigrator.Storage;using UniversalMigrator.Storage.Legacy;namespace UniversalMigrator.Extract.MireLia.Legacy;

internal static class CodeTypes
{
  public static string PracticeArea { get; } = "PAREA";
  public static string CalendarCategory { get; } = "CALENDAR";
}

internal record Code : LegacyRecord<long>
{
  /// <summary>
  /// Unlike the other properties, CodeType has a setter, so it can be changed after the record is
  /// built.
  /// </summary>
  public required string? CodeType { get; set; }
  public required string? ReferenceCode { get; init; }
  public required string? Subject { get; init; }
  public required DateTime? Created_At { get; init; }
  public required string? Created_By { get; init; }
  public required DateTime? Updated_At { get; init; }
  public required string? Updated_By { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base
      .GetDebuggerDisplayBuilder(Builder)
      .Data.Add([ReferenceCode!, Subject!])
    ;
  }

  private static Code Parser(DataReaderParserContext Context)
  {
    var CodeGroup = Context.TryParseString(CodeFieldNames.CodeGroupId);
    return new()
    {
      Id = Context.TryParseLong(CodeFieldNames.CodeId),
      CodeType = Context.TryParseString(CodeFieldNames.CodeType),
      ReferenceCode = Context.TryParseString(CodeFieldNames.Code),
      Subject = Context.TryParseString(FieldNames.Description),
      Created_At = Context.TryParseDateTime(FieldNames.CreatedDate).OldIsNull(),
      Created_By = Context.TryParseString(FieldNames.CreatedName),
      Updated_At = Context.TryParseDateTime(FieldNames.ModifiedDate).OldIsNull(),
      Updated_By = Context.TryParseString(FieldNames.ModifiedName),
    };
  }

  public static IAsyncEnumerable<Code> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // The whole table is read without a filter, so rows of every code type come back together.
    var command = $"SELECT * FROM {TableNames.Code}";
    return LegacyParser.ListAsync<Code>(ConnectionString, ConnectionType, Parser, command, Token);
  }
}
