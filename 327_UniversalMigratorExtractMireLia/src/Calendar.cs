/*
 * Reads every row of the legacy calendar table into immutable Calendar records, streamed
 * asynchronously. ListAsync builds the query and hands it, along with the private Parser, to
 * LegacyParser.ListAsync. Parser maps one row's columns onto the record and merges the separate
 * occurrence date and time columns into Date_From and an all-day flag. The debugger display
 * extends the base display with the Subject.
 */
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Storage;using UniversalMigrator.Storage.Legacy;namespace UniversalMigrator.Extract.MireLia.Legacy;

internal record Calendar : LegacyRecord<long>
{
  public required long Matter_Id { get; init; }
  public required long Document_Id { get; init; }
  public required string? Staff_1_Id { get; init; }
  public required string? Staff_2_Id { get; init; }
  public required string? CalendarCategory_Id { get; init; }
  public required DateTime? Date_From { get; init; }
  public required bool IsAllDay { get; init; }
  public required string? Location { get; init; }
  public required string? Subject { get; init; }
  public required DateTime? Created_At { get; init; }
  public required string? Created_By { get; init; }
  public required DateTime? Updated_At { get; init; }
  public required string? Updated_By { get; init; }

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    return base
      .GetDebuggerDisplayBuilder(Builder)
      .Data.Add(Subject!)
    ;
  }

  private static Calendar Parser(DataReaderParserContext Context)
  {
    var id = Context.TryParseLong(CalendarFieldNames.CalendarId);

    var Date = Context.TryParseDateTime(CalendarFieldNames.OccurrenceDate).OldIsNull();
    var Time = Context.TryParseDateTime(CalendarFieldNames.OccurrenceTime).OldIsNull();

    // Exactly one of the two checks below applies. A missing time, or a time equal to the date,
    // marks the entry all-day and keeps Date_From as the date value, which may itself be null. Any
    // other time replaces the date, so Date_From carries the time column's full value and IsAllDay
    // stays false.
    var isAllDay = false;
    if (Time is null || Time == Date)
      isAllDay = true;
    if (Time is not null && Time != Date)
      Date = Time;

    return new()
    {
      Id = id,
      Matter_Id = Context.TryParseLong(CalendarFieldNames.MatterId),
      Document_Id = Context.TryParseLong(CalendarFieldNames.DocumentId),
      CalendarCategory_Id = Context.TryParseString(CalendarFieldNames.EventCode),
      Staff_1_Id = Context.TryParseString(MatterFieldNames.Hour),
      Staff_2_Id = Context.TryParseString(CalendarFieldNames.StaffCode),
      Date_From = Date,
      IsAllDay = isAllDay,
      Subject = Context.TryParseString(CalendarFieldNames.Notes),
      Location = Context.TryParseString(CalendarFieldNames.Location),

      Created_At = Context.TryParseDateTime(FieldNames.CreatedDate).OldIsNull(),
      Created_By = Context.TryParseString(FieldNames.CreatedName),
      Updated_At = Context.TryParseDateTime(FieldNames.ModifiedDate).OldIsNull(),
      Updated_By = Context.TryParseString(FieldNames.ModifiedName),
    };
  }

  public static IAsyncEnumerable<Calendar> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // No filter is applied, so the whole table is read. The table name comes from TableNames, not
    // from caller input.
    var command = $"SELECT * FROM {TableNames.Calendar}";
    return LegacyParser.ListAsync<Calendar>(ConnectionString, ConnectionType, Parser, command, Token);
  }
}
