/*
 * Turns rows of the legacy ProToolsTimedata table into immutable CalendarEntry records holding
 * calendar, time-entry, billing, custom memo and audit data. ListAsync passes the connection
 * details, a SELECT over that table and the private Parser method to LegacyParser.ListAsync, which
 * returns the results as an async sequence. Parser reads each column by name through the
 * DataReaderParserContext and fills every required property in a single object initializer.
 * GetDebuggerDisplayBuilder adds a short summary to the display built by the base record.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Storage.Legacy.Parsers;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.ProTempus.Legacy.__DataReaderExtensions;

namespace UniversalMigrator.Extract.ProTempus.Legacy;

/// <summary>
/// The record derives from LegacyRecord&lt;long&gt;, so its Id is a long, and Parser fills it from
/// the "Id" column.
/// </summary>
internal record CalendarEntry
  : LegacyRecord<long>
{

  public required string UserName { get; init; }

  public required string Originator_UserName { get; init; }

  public required string AssignedTo_UserName { get; init; }

  public required string TypeCode { get; init; }

  public required string ContactId { get; init; }

  public required string MatterId { get; init; }

  public required long UserId { get; init; }

  public required long ParentId { get; init; }

  public required long Priority { get; init; }

  public required string StatusCode { get; init; }

  /// <summary>
  /// Parser passes the three schedule dates and the paid-off date through OldIsNull with a null
  /// default, so each can be null rather than always holding a value.
  /// </summary>
  public required DateTime? Date_From { get; init; }

  public required DateTime? Date_Till { get; init; }

  public required string EventName { get; init; }

  public required string Subject { get; init; }

  public required string Description { get; init; }

  public required DateTime? ReminderDate { get; init; }

  /// <summary>
  /// Parser runs this value through ZeroIsNull before storing it in this nullable long.
  /// </summary>
  public required long? TimeEntry_InvoiceNumber { get; init; }

  public required TimeSpan TimeEntry_Duration { get; init; }

  /// <summary>
  /// Parser fills this by negating the Y/N column "TimeEntry_Billable", so a "billable" value in
  /// the source becomes false here.
  /// </summary>
  public required bool TimeEntry_NonBillable { get; init; }

  public required decimal TimeEntry_BillableTime { get; init; }

  public required decimal TimeEntry_HourlyRate { get; init; }

  public required string TimeEntry_BillableType { get; init; }

  public required decimal TimeEntry_BillableAmount { get; init; }

  public required decimal TimeEntry_PaidAmount { get; init; }
public required string TimeEntry_L_Code { get; init; }
public required string TimeEntry_A_Code { get; init; }
  public required string TimeEntry_BillTo_ContactId { get; init; }
  public required DateTime? TimeEntry_PaidOffDate { get; init; }

  public required string CustomField_Memo_1 { get; init; }
  public required string CustomField_Memo_2 { get; init; }
  public required string CustomField_Memo_3 { get; init; }
  public required string CustomField_Memo_4 { get; init; }

  public required string Created_By { get; init; }
  public required DateTime? Created_At { get; init; }
public required DateTime? Updated_At { get; init; }

  /// <summary>
  /// Adds Subject and Description to the base display's Data section and StatusCode to its Status
  /// section, after the base record has added its own entries.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base
      .GetDebuggerDisplayBuilder(Builder)
      .Data.Add([Subject, Description])
        .Status.Add(StatusCode);

  /// <summary>
  /// Maps the current reader row to a record, with one context call per column name. Because every
  /// property is marked required, a property left out of the initializer stops the code from
  /// compiling.
  /// </summary>
  private static CalendarEntry Parser(DataReaderParserContext Context)
  {
    return new CalendarEntry
    {
      Id = Context.TryParseLong("Id"),
      UserName = Context.TryParseString("UserName"),
      Originator_UserName = Context.TryParseString("Originator_UserName"),
      AssignedTo_UserName = Context.TryParseString("AssignedTo_UserName"),
      TypeCode = Context.TryParseString("TypeCode"),
      ContactId = Context.TryParseString("ContactId"),
      MatterId = Context.TryParseString("MatterId"),
      UserId = Context.TryParseLong("UserName"),
      ParentId = Context.TryParseLong("ParentId"),
      StatusCode = Context.TryParseString("StatusCode"),
      EventName = Context.TryParseString("EventName"),
      Priority = Context.TryParseLong("Priority"),
      Date_From = Context.TryParseDateTime("Date_From").OldIsNull(default(DateTime?)),
      Date_Till = Context.TryParseDateTime("Date_Till").OldIsNull(default(DateTime?)),
      ReminderDate = Context.TryParseDateTime("ReminderDate").OldIsNull(default(DateTime?)),
      Subject = Context.TryParseString("Subject"),
      Description = Context.TryParseString("Description"),
      
      TimeEntry_InvoiceNumber = Context.TryParseLong("TimeEntry_InvoiceNumber").ZeroIsNull(),
      TimeEntry_Duration = Context.TryParseTimeSpan("TimeEntry_Duration"),
      TimeEntry_NonBillable = !Context.TryParseBoolYN("TimeEntry_Billable"),
      TimeEntry_BillableTime = Context.TryParseDecimal("TimeEntry_BillableTime"),
      TimeEntry_HourlyRate = Context.TryParseDecimal("TimeEntry_HourlyRate"),
      TimeEntry_BillableType = Context.TryParseString("TimeEntry_BillableType"),
      TimeEntry_BillableAmount = Context.TryParseDecimal("TimeEntry_BillableAmount"),
      TimeEntry_PaidAmount = Context.TryParseDecimal("TimeEntry_PaidAmount"),
      TimeEntry_PaidOffDate = Context.TryParseDateTime("TimeEntry_PaidOffDate").OldIsNull(default(DateTime?)),
      TimeEntry_BillTo_ContactId = Context.TryParseString("TimeEntry_BillTo_ContactId"),
      TimeEntry_A_Code = Context.TryParseString("TimeEntry_A_Code"),
      TimeEntry_L_Code = Context.TryParseString("TimeEntry_L_Code"),

      CustomField_Memo_1 = Context.TryParseString("CustomField_Memo_1"),
      CustomField_Memo_2 = Context.TryParseString("CustomField_Memo_2"),
      CustomField_Memo_3 = Context.TryParseString("CustomField_Memo_3"),
      CustomField_Memo_4 = Context.TryParseString("CustomField_Memo_4"),
      
      Created_By = Context.TryParseString("Created_By"),
      Created_At = Context.TryParseTimeStampToDateTime("Created_At").OldIsNull(default(DateTime?)),
      Updated_At = Context.TryParseTimeStampToDateTime("Updated_At").OldIsNull(default(DateTime?))
    };
  }

  /// <summary>
  /// Nothing is read here; the returned sequence comes straight from LegacyParser.ListAsync, and
  /// the token is passed on to it unchanged.
  /// </summary>
  public static IAsyncEnumerable<CalendarEntry> ListAsync(
    string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default
  )
  {
    // The query selects every column, so Parser depends on the source table having columns with
    // the names it reads.
    var command = """
      SELECT * FROM ProToolsTimedata
      """;
    // Parser is passed as a method group, so LegacyParser applies it to whatever reader context it
    // produces.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, command, Token);
  }
}
