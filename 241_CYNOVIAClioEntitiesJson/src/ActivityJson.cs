/*
 * Models one billing activity with its type, date, quantities, price, note, billing flags and
 * totals, and links to related entities held as id references. ActivityJsonTypes sorts activity
 * types into time-entry, expense and fixed-fee groups, and the type extension methods test
 * membership in those groups. The activity extension methods choose which stored total applies,
 * depending on the Non_Billable flag.
 */
using System.Collections.Frozen;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Most related entities are referenced by long ids, but Calendar_Entry is keyed by a string id.
/// </summary>
public record ActivityJson : JsonBase<long, ActivityJson> {
  public ActivityJsonType Type { get; init; }
  public DateTimeOffset? Date { get; init; }

  public decimal? Quantity { get; init; }
  public decimal? Rounded_Quantity { get; init; }

  public decimal? Quantity_In_Hours { get; init; }
  public decimal? Rounded_Quantity_In_Hours { get; init; }

  public decimal Price { get; init; }
  public string Note { get; init; }

  public bool Flat_Rate { get; init; }
  public bool Billed { get; init; }
  public decimal? Total { get; init; }
  public decimal? Non_Billable_Total { get; init; }

  public bool Contingency_Fee { get; init; }
  public ActivityJsonContingencyFeeRecord Contingency_Fee_Record { get; init; }

  public string Reference { get; init; }

  public bool Non_Billable { get; init; }
  public bool No_Charge { get; init; }

  public DateTimeOffset? Posted_At { get; init; }
  public ActivityJsonTaxSetting? Tax_Setting { get; init; }
  public ActivityDescriptionJson? Activity_Description { get; init; }

  public IdReferenceJson<long, ExpenseCategoryJson>? Expense_Category { get; init; }
  public IdReferenceJson<long, FixedFeeCategoryJson>? Fixed_Fee_Category { get; init; }
  public IdReferenceJson<long, BillJson>? Bill { get; init; }
  public IdReferenceJson<long, CommunicationJson>? Communication { get; init; }
  public IdReferenceJson<long>? Client_Portal { get; init; }
  public IdReferenceJson<long, MatterJson>? Matter { get; init; }
  public IdReferenceJson<long, NoteJson>? Matter_Note { get; init; }
  public IdReferenceJson<long, NoteJson>? Contact_Note { get; init; }
  public IdReferenceJson<long, UserJson>? User { get; init; }
  public IdReferenceJson<long, UtbmsCodeJson>? Utbms_Expense { get; init; }
  public IdReferenceJson<long, ContactJson>? Vendor { get; init; }
  public IdReferenceJson<string, CalendarEntryJson>? Calendar_Entry { get; init; }
  public IdReferenceJson<long, TaskJson>? Task { get; init; }
  public IdReferenceJson<long, TimerJson>? Timer { get; init; }
  public IdReferenceJson<long, DocumentVersionJson>? Document_Version { get; init; }
  public IdReferenceJson<long>? Text_Message_Conversation { get; init; }
  public IdReferenceJson<long, CurrencyJson>? Currency { get; init; }
  public PolymorphicObjectJson? Subject { get; init; }

  /// <summary>
  /// Builds on the base debugger display by adding the note as data and the activity type, so both
  /// show when inspecting an instance.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
    Data.Add(this.Note).
    Type.Add(this.Type);
}

/// <summary>
/// The sets are built once, in static initialisers, and are read-only after that. A type that is in
/// none of the three sets belongs to no group.
/// </summary>
public static class ActivityJsonTypes
{
  public static FrozenSet<ActivityJsonType> TimeEntry { get; } = new List<ActivityJsonType> {
    ActivityJsonType.TimeEntry,
    ActivityJsonType.ManualTimeEntry
  }.ToFrozenSet();

  public static FrozenSet<ActivityJsonType> ExpenseEntry { get; } = new List<ActivityJsonType> {
    ActivityJsonType.Expense, ActivityJsonType.ManualExpense
  }.ToFrozenSet();

  public static FrozenSet<ActivityJsonType> FixedFee { get; } = new List<ActivityJsonType> {
    ActivityJsonType.FixedPriceItem, ActivityJsonType.FlatAdmin
  }.ToFrozenSet();
}

/// <summary>
/// Each check is a single set lookup, so moving a type to another group only needs a change in
/// ActivityJsonTypes.
/// </summary>
public static class ActivityJsonTypeExtensions
{
  public static bool IsTimeEntry(this ActivityJsonType This) => ActivityJsonTypes.TimeEntry.Contains(This);


  public static bool IsExpenseEntry(this ActivityJsonType This) => ActivityJsonTypes.ExpenseEntry.Contains(This);


  public static bool IsFixedFee(this ActivityJsonType This) => ActivityJsonTypes.FixedFee.Contains(This);
}

public static class ActivityJsonExtensions
{
  /// <summary>
  /// Null-tolerant: a null activity gives null instead of throwing.
  /// </summary>
  public static decimal? Total_Billable(this ActivityJson This) => This?.Total;

  public static decimal? Total_Non_Billable(this ActivityJson This) => This?.Non_Billable_Total;

  /// <summary>
  /// If Non_Billable is false, Total is returned; if it is true, Non_Billable_Total is returned.
  /// For a null activity the condition is null, which counts as "not true", so Total_Billable runs
  /// on null and returns null.
  /// </summary>
  public static decimal? Total(this ActivityJson This) => This?.Non_Billable is not true ? This.Total_Billable() : This.Total_Non_Billable();
}
