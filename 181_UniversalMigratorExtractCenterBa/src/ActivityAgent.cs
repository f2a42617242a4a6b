/*
 * Turns each CenterBase activity record into storage frames: one time, expense or fee packet, plus
 * packets linking the activity to its tags. GetItemsAsync streams the records that the resolved
 * activity definition describes. ConvertItemAsync reads each record through that definition's
 * field mapping and picks the activity kind from the class field and the flat-rate flag. It yields
 * the activity packet only when that kind's include filter accepts the invoice id. Tag-relation
 * packets are gated only by their own settings, so they can be emitted even when the activity
 * packet itself was filtered out.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using static UniversalMigrator.Connectivity.CenterBase.FieldInstanceJsonExtensions;
using static UniversalMigrator.Connectivity.CenterBase.OptionDefinitionJsonExtensions;
using static UniversalMigrator.Storage.FrameExtensions;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class ActivityAgent : DefinitionAgentBase<Include_Any> {
	/// <summary>
	/// Each of these filters decides, from the activity's invoice id, whether an activity of its
	/// kind is emitted.
	/// </summary>
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_FeeActivity Include_FeeActivity { protected get; init; }

	/// <summary>
	/// These only switch tag-relation output on or off for each activity kind, through IsEnabled,
	/// without looking at invoice ids.
	/// </summary>
	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
	public required Include_ActivityTagRelatedFeeActivity Include_ActivityTagRelatedFeeActivity { protected get; init; }

	/// <summary>
	/// Supplies both the definition handed to the extractor and the field mapping used to read
	/// every record.
	/// </summary>
	public required ResolvedActivityDefinitionCache Definition { protected get; init; }
	public required ActivityCategoryCache ActivityCategories { protected get; init; }
	public required ResolvedActivityCategoryDefinitionCache ActivityCategoryDefinition { protected get; init; }

	protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
		=> ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext) {
		var Id = Input.Id ?? StringExtensions.Zero;
		// Without a resolved field mapping nothing is read and the record yields no frames.
		var Fields = Definition.Value?.Fields;
		if (Fields is not null) {
			var PacketStatus = GetPacketStatus(Input, Fields.ActiveStatus);
			var MatterId = GetMatterId(Input.TryGetString(Fields.MatterId));
			var InvoiceId = GetInvoiceId(Input.TryGetString(Fields.InvoiceId));
			var UserId = Input.TryGetString(Fields.UserId).Coalesce();
			var ActivityTag1 = Input.TryGetString(Fields.ActivityTag1).Coalesce();
			var ActivityTag2 = Input.TryGetString(Fields.ActivityTag2).Coalesce();
			var Date = Input.TryGetDateTimeOffset(Fields.Date);
			var Description = Input.TryGetString(Fields.Description).Coalesce();
			// A missing flat-rate value counts as false, which makes a time-class record a time
			// activity rather than a fee.
			var IsFlatRate = Input.TryGetBool(Fields.IsFlatRate) ?? false;
			// Billable unless the source explicitly marks it non-billable, so an absent value
			// counts as billable.
			var IsBillable = Input.TryGetBool(Fields.IsNonBillable) is not true;
			// Missing numbers fall back to 0; for example, a record with no Units_Actual gets a
			// zero duration or unit count.
			var HourlyRate = Input.TryGetDecimal(Fields.Rate_Actual) ?? 0;
			var Duration = Input.TryGetDecimal(Fields.Units_Actual) ?? 0;
			var Total = Input.TryGetDecimal(Fields.Total_Billable) ?? 0;
			var Created_By = Input.TryGetString(Fields.Created_By).Coalesce();
			var Created_At = Input.TryGetDateTimeOffset(Fields.Created_At);
			var Updated_At = Input.TryGetDateTimeOffset(Fields.Updated_At);
			var IsTimeActivity = false;
			var IsExpenseActivity = false;
			var IsFeeActivity = false;
			var Class = Input.TryGetString(Fields.Class);
			// A time-class record with IsFlatRate true becomes a fee activity, and one without it
			// becomes a time activity. An expense-class record is an expense activity, and any
			// other class sets no flag and yields nothing.
			if (Fields.Class_Time.IsValue(Class)) {
				if (IsFlatRate) {
					IsFeeActivity = true;
				} else {
					IsTimeActivity = true;
				}
			} else if (Fields.Class_Expense.IsValue(Class)) {
				IsExpenseActivity = true;
			}
			// Names the table the tag relations point at. It stays Zero only when no kind matched,
			// and the guard below excludes that case.
			string PacketType = StringExtensions.Zero;
			if (IsTimeActivity) {
				PacketType = MigrationDbContextTables.TimeActivityPacket;
			} else if (IsExpenseActivity) {
				PacketType = MigrationDbContextTables.ExpenseActivityPacket;
			} else if (IsFeeActivity) {
				PacketType = MigrationDbContextTables.FeeActivityPacket;
			}
			if (IsTimeActivity || IsExpenseActivity || IsFeeActivity) {
				(string ParentId, string ParentType) = PolymorphicIds.FirstValidOrBlank([
					(MatterId, MigrationDbContextTables.MatterPacket)
				]);
				// The record's Name becomes the reference code, or Zero when it has none.
				string ReferenceCode = Input.Name ?? StringExtensions.Zero;
				if (IsTimeActivity && Include_TimeActivity.Includes_Invoice(InvoiceId)) {
					// Units_Actual is read as hours, so 1.5 becomes a TimeSpan of 1 hour 30
					// minutes after the decimal-to-double conversion.
					yield return new Frame<Storage.TimeActivityPacket>() {
						Original = {
							Status = PacketStatus,
							Id = Id,
							ReferenceCode = ReferenceCode,
							Description = Description,
							Date = Date,
							Duration = TimeSpan.FromHours((double)Duration),
							HourlyRate = HourlyRate,
							IsBillable = IsBillable,
							Total = {
								Override = Total
							},
							Parent = PolymorphicIds.From(ParentId, ParentType),
							ArInvoice = {
								Id = InvoiceId
							},
							User = {
								Id = UserId
							},
							Created = {
								At = Created_At,
								By = PolymorphicIds.FromUser(Created_By)
							},
							Updated = {
								At = Updated_At
							}
						},
						Source = {
							Content = Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}.Create();
				} else if (IsExpenseActivity && Include_ExpenseActivity.Includes_Invoice(InvoiceId)) {
					// The expense kind comes from the category looked up by the first tag; it
					// falls back to the default when no kind can be derived.
					var Kind = GetExpenseActivityPacketType(ActivityCategories.ById.TryGetValue(ActivityTag1), ActivityCategoryDefinition) ?? default;
					yield return new Frame<Storage.ExpenseActivityPacket>() {
						Original = {
							Status = PacketStatus,
							Id = Id,
							Kind = Kind,
							ReferenceCode = ReferenceCode,
							Description = Description,
							Date = Date,
							IsBillable = IsBillable,
							Total = {
								Override = Total
							},
							Unit = {
								Rate = HourlyRate,
								Count = Duration
							},
							Parent = PolymorphicIds.From(ParentId, ParentType),
							ArInvoice = {
								Id = InvoiceId
							},
							User = {
								Id = UserId
							},
							Created = {
								At = Created_At,
								By = PolymorphicIds.FromUser(Created_By)
							},
							Updated = {
								At = Updated_At
							}
						},
						Source = {
							Content = Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}.Create();
				} else if (IsFeeActivity && Include_FeeActivity.Includes_Invoice(InvoiceId)) {
					// Unlike time activities, fee packets keep rate and units in Unit instead of a
					// duration.
					yield return new Frame<Storage.FeeActivityPacket>() {
						Original = {
							Status = PacketStatus,
							Id = Id,
							ReferenceCode = ReferenceCode,
							Description = Description,
							Date = Date,
							IsBillable = IsBillable,
							Total = {
								Override = Total
							},
							Unit = {
								Rate = HourlyRate,
								Count = Duration
							},
							Parent = PolymorphicIds.From(ParentId, ParentType),
							ArInvoice = {
								Id = InvoiceId
							},
							User = {
								Id = UserId
							},
							Created = {
								At = Created_At,
								By = PolymorphicIds.FromUser(Created_By)
							},
							Updated = {
								At = Updated_At
							}
						},
						Source = {
							Content = Serialize(Input),
							View_Url = GetViewUrl(Input)
						}
					}.Create();
				}
				// Distinct runs before blanks are removed, so tags "A" and "A" yield one relation
				// and blank tags yield none.
				List<string> ActivityTags =
					new string[] {
						ActivityTag1,
						ActivityTag2,
					}.Distinct().WhereIsNotBlank().ToList();
				// Exactly one kind flag can be true here, so only that kind's setting matters.
				bool Enabled =
					IsTimeActivity && Include_ActivityTagRelatedTimeActivity.IsEnabled()
					|| IsExpenseActivity && Include_ActivityTagRelatedExpenseActivity.IsEnabled()
					|| IsFeeActivity && Include_ActivityTagRelatedFeeActivity.IsEnabled()
					;
				if (Enabled) {
					foreach (var RelatedActivityTag in ActivityTags) {
						// The id combines the activity id and the tag, giving each activity-tag
						// pair its own id.
						yield return new Frame<ActivityTagRelatedEntityPacket>() {
							Original = {
								Id = Frame.AggregateId(Id, RelatedActivityTag),
								ActivityTag = {
									Id = RelatedActivityTag
								},
								RelatedTo = PolymorphicIds.From(Id, PacketType)
							}
						}.CreateIfValid();
					}
				}
			}
		}
	}
}
