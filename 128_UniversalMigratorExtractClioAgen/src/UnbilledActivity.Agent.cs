/*
 * Streams the cached activities that have no bill or sit on a bill that is not finalized, keeps
 * the types chosen by three flag options, and turns each into a time, expense or fee activity
 * frame. GetItemsAsync reads the allowed bill ids from the bill cache first, then filters the
 * activity cache by type, flat-rate flag and bill id. ConvertItemAsync maps one activity to one
 * frame, choosing the packet by the same type and flat-rate split that the filter uses.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using System.Collections.Frozen;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents
{
 internal class UnbilledActivityAgent : Agent<ActivityJson,
  // Include options
  // Note: Add this option so that the runtime will know it exists.
  // Input filters
  Include_Any>
 {
  /// <summary>
  /// Its cache supplies the bill states used to decide which bill ids an activity may be attached
  /// to.
  /// </summary>
  public required BillSynchronizer Bills { protected get; init; }

  /// <summary>
  /// Its cache is the source of every activity this agent yields.
  /// </summary>
  public required ActivitySynchronizer Activities { protected get; init; }

  // Add any special options for this agent.
  public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }
  public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }
  public required Include_FeeActivity_Unbilled Include_FeeActivity_Unbilled { protected get; init; }

  protected override async IAsyncEnumerable<ActivityJson> GetItemsAsync(CancellationToken Token)
  {
    // If either client is not a CachedApiClient, the method ends without yielding anything.
    if (Bills.ApiClient is CachedApiClient _Bills)
     if (Activities.ApiClient is CachedApiClient _Activities)
     {
      var BillStatesToAllow = BillStates.All.Except(BillStates.Finalized).ToList();

      ActivityJson? Input = null;

      // Only the ids of the matching bills are kept, and a null cache value gives a null id.
      var BillIdsToAllow = (await _Bills.Bills.Cache.WhereJsonAsync(_ => BillStatesToAllow.Contains(_.State)))
       .Values.Select(_ => _?.Id).ToHashSet();

      // An activity with no bill has a null `Bill?.Id`, so adding null lets unbilled activities
      // pass the bill check below.
      BillIdsToAllow.Add(null);

      // Each flag turns on one branch of the type filter below, so with all three off, no activity
      // matches.
      var Time = FlagOptions.IsEnabled(Include_TimeActivity_Unbilled);
      var Expense = FlagOptions.IsEnabled(Include_ExpenseActivity_Unbilled);
      var Fee = FlagOptions.IsEnabled(Include_FeeActivity_Unbilled);

      var ActivityType_Time = ActivityJsonTypes.TimeEntry;
      var ActivityType_Expense = ActivityJsonTypes.ExpenseEntry;
      var ActivityType_Fee = ActivityJsonTypes.FixedFee;

      // A non-flat-rate time entry counts as time, while a flat-rate one counts as a fee, along
      // with fixed-fee types. For example, a flat-rate time entry with only the time flag on is
      // skipped.
      await foreach (var _ in _Activities.Activities.Cache.WhereEnumerableAsync(_ =>

       true &&

       (false
       || ((Time && ActivityType_Time.Contains(_.Type) && _.Flat_Rate == false))
       || ((Expense && ActivityType_Expense.Contains(_.Type)))
       || ((Fee && ActivityType_Time.Contains(_.Type) && _.Flat_Rate == true))
       || ((Fee && ActivityType_Fee.Contains(_.Type)))
       )))

       if (BillIdsToAllow.Contains(_.Bill?.Id))
       {
        Input = _;
        yield return _;
       }

      Input = null;
     }
  }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
  {
   var _Id = ActivityId(Input.Id, null);
   var _User = $@"{Input.User?.Id}";
   // The matter is the only candidate parent, paired with the matter packet table.
   var (_Parent, _Table) = PolymorphicIds.FirstValidOrBlank(new[] { ($@"{Input.Matter?.Id}", MigrationDbContextTables.MatterPacket), });
   var _Date = Input.Date;
   var _Description = Input.Note ?? "";
   var _IsBillable = !Input.Non_Billable;
   // A missing total becomes 0, and the same value goes into each packet as an override.
   var _Amount = Input.Total() ?? 0;
   var _Content = GetSourceContent(Input, null!);
   var _View_Url = GetViewUrl(Input);

   // A quantity of 1.5 hours gives a duration of 1 h 30 min, and a missing quantity gives zero.
   if (Input.Type == ActivityJsonType.TimeEntry && !Input.Flat_Rate)
    yield return new Frame<TimeActivityPacket>()
    {
     Original = new()
     {
      Id = _Id,
      Description = _Description,
      Date = _Date,
      Duration = TimeSpan.FromHours((double)(Input.Quantity_In_Hours ?? 0)),
      HourlyRate = Input.Price,
      IsBillable = _IsBillable,
      Total = new() { Override = _Amount, },
      Parent = PolymorphicIds.From(_Parent, _Table),
      TimeActivityTemplate = new() { Id = ActivityDescriptionId(Input.Activity_Description?.Id), },
      User = new() { Id = _User, },
     },
     Source = new() { Content = _Content, View_Url = _View_Url, },
    }.WithMeta(Input).Create();
   else

    switch (Input.Type)
    {
     // Expense types are matched by membership in the expense set rather than by one value.
     case var _Type when ActivityJsonTypes.ExpenseEntry.Contains(_Type):
      {
       yield return new Frame<ExpenseActivityPacket>()
       {
        Original = new()
        {
         Id = _Id,
         Description = _Description,
         Date = _Date,
         IsBillable = _IsBillable,
         Total = new() { Override = _Amount, },
         Unit = new() { Rate = Input.Price, Count = Input.Quantity ?? 0, },
         Parent = PolymorphicIds.From(_Parent, _Table),
         ExpenseActivityTemplate = new() { Id = ExpenseCategoryId(Input.Expense_Category?.Id), },
         User = new() { Id = _User, },
         VendorContact = new()
         {
          Id = $@"{Input.Vendor?.Id}",
         },
        },
        Source = new() { Content = _Content, View_Url = _View_Url, },
       }.WithMeta(Input).Create();

       break;
      }
     // Flat-rate time entries fall through to the fee case. Any type matching no case yields no
     // frame.
     case ActivityJsonType.TimeEntry when Input.Flat_Rate:
     case ActivityJsonType.FixedFee:
      {
       yield return new Frame<FeeActivityPacket>()
       {
        Original = new()
        {
         Id = _Id,
         Description = _Description,
         Date = _Date,
         IsBillable = _IsBillable,
         Total = new() { Override = _Amount, },
         Parent = PolymorphicIds.From(_Parent, _Table),
         FeeActivityTemplate = new() { Id = FixedFeeCategoryId(Input.Fixed_Fee_Category?.Id), },
         User = new() { Id = _User, },
        },
        Source = new() { Content = _Content, View_Url = _View_Url, },
       }.WithMeta(Input).Create();

       break;
      }
    };
  }
 }
}
