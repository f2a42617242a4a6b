/*
 * Turns each time activity record from the query cache into a time activity packet and up to two
 * tag-relation packets, one per tag slot. One invoice check gates all outputs, and each kind of
 * packet has its own include switch. A billed entry passes a fixed marker through the invoice
 * check instead of a real invoice number.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.VirtualRecords;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Extract.Advologix.Agents;

using static AgentHelpers;
internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string id = Input.Id ?? empty;
        string code = MigrationDbContextTables.TimeActivityPacket;
        string test = empty;
        // When billed, both the invoice filter and the packet receive the
        // Invoice.Billed_But_No_InvoiceId marker rather than an invoice number. Other statuses use
        // empty.
        if(Input.Status.AsText().Equals(is_billed)) test = Invoice.Billed_But_No_InvoiceId;
        bool test2 = Include_TimeActivity.Includes_Invoice(test);
        if (test2 && Include_TimeActivity.IsEnabled())
        {
            var status = GetPacketStatus(Input);
            var parent = PolymorphicIds.FirstValidOrBlank([(Input.MatterId ?? empty, MigrationDbContextTables.MatterPacket)]);
			// The timekeeper id is considered before the owner id, and blank values are filtered
			// out.
			string userid = new[] { Input.TimekeeperId, Input.OwnerId }.WhereIsNotBlank().Coalesce();

			// Date falls back to Date_From when Date is null. A duration of 1.5 hours becomes a
			// 1:30:00 TimeSpan, and a null duration, rate or total becomes zero.
			Frame<TimeActivityPacket> frame = new()
			{
				Original =
				{
					Status = status,
					Id = id,
					Subject = Input.Subject ?? empty,
					Description = Input.Description ?? empty,
					Date = Input.Date ?? Input.Date_From,
					Duration = TimeSpan.FromHours(Input.Duration_In_Hours ?? default),
					HourlyRate = Input.Rate ?? default,
					Total = { Override = Input.Total ?? default },
                    Parent = PolymorphicIds.From(parent.Id, parent.Type),
					ArInvoice = { Id = test },
					User = { Id = userid }
				}
			};

			frame.Source.Content = Serialize(Input);

			yield return frame.WithMeta(Input).Create();
        }
		if (test2 && Include_ActivityTagRelatedTimeActivity.IsEnabled())
		{
			// Both tag slots share the same table code, so putting the tag id into the aggregate
			// id keeps the two relation ids apart. For example, tag ids A and B give ids built
			// from [id, code, A] and [id, code, B].
			foreach (var (code2, testId) in new[]
			{
				(MigrationDbContextTables.ActivityTagPacket, Input.ActivityTag1Id),
				(MigrationDbContextTables.ActivityTagPacket, Input.ActivityTag2Id)
			})
			{
				Frame<ActivityTagRelatedEntityPacket> frame = new()
				{
					Original =
					{
						Id = Frame.AggregateId([id, code2, testId ?? empty]),
						ActivityTag = { Id = testId ?? empty },
						RelatedTo = PolymorphicIds.From(id, code),
					}
				};

				// A relation frame that fails validation yields no packet.
				if (frame.CreateIfValid() is { } created) yield return created;
			}
		}
    }
	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token) => Cache;
}
