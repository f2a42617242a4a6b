/*
 * Turns each expense activity record read from the query cache into storage packets: one expense
 * packet, then one tag-relation packet for its activity tag. The same invoice check gates both
 * outputs, so an expense whose billed invoice is excluded yields nothing. Each output also needs
 * its own include switch to be enabled. Packets are yielded lazily, with the expense packet first.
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

namespace UniversalMigrator.Extract.Advologix.Agents;

using static AgentHelpers;
internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }
	/// <summary>
	/// This is the item source: GetItemsAsync returns it unchanged, so it is enumerated directly.
	/// </summary>
	public required ExpenseActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        string id = Input.Id ?? empty;
        string code = MigrationDbContextTables.ExpenseActivityPacket;
        string test = empty;
        // Only a billed expense carries its external invoice number, and any other status leaves
        // the invoice id empty. That value is both checked by the invoice filter and stored as the
        // packet's invoice id.
        if (Input.Status.AsText().Equals(is_billed)) test = Input.ExternalInvoiceNumber ?? empty;
        bool test2 = Include_ExpenseActivity.Includes_Invoice(test);
        if (test2 && Include_ExpenseActivity.IsEnabled())
        {
            var status = GetPacketStatus(Input);
            var parent = PolymorphicIds.FirstValidOrBlank([(Input.MatterId ?? empty, MigrationDbContextTables.MatterPacket)]);
            // The user id is built from the non-blank values of the incurring timekeeper id and
            // the owner id, in that order.
            string userid = new[] { Input.IncurredByTimekeeperId, Input.OwnerId }.WhereIsNotBlank().Coalesce();
			// A null Total, Amount or Quantity reaches the packet as zero, and a missing matter id
			// is passed as an empty parent candidate.
			Frame<ExpenseActivityPacket> frame = new()
			{
				Original =
				{
					Status = status,
					Id = id,
					Description = Input.Description ?? empty,
					Date = Input.Date,
					Total = { Override = Input.Total ?? default },
					Unit =
					{
						Rate = Input.Amount ?? default,
						Count = Input.Quantity ?? default
					},
                    Parent = PolymorphicIds.From(parent.Id, parent.Type),
					ArInvoice = { Id = test },
					ExpenseActivityTemplate = { Id = Input.Type ?? empty },
					User = { Id = userid },
					VendorContact = { Id = Input.VendorId ?? empty }
                }
            };

            frame.Source.Content = Serialize(Input);

			yield return frame.WithMeta(Input).Create();
        }
		if (test2 && Include_ActivityTagRelatedExpenseActivity.IsEnabled())
		{
            foreach (var (code2, testId) in new[]
            {
                (MigrationDbContextTables.ActivityTagPacket, Input.ActivityTagId)
            })
            {   
                // The relation id aggregates the expense id and the tag table code, and the
                // relation points back at the expense packet by its id and table code.
                Frame<ActivityTagRelatedEntityPacket> frame = new()
				{
					Original =
					{
						Id = Frame.AggregateId([id, code2]),
						ActivityTag = { Id = testId ?? empty },
						RelatedTo = PolymorphicIds.From(id, code),
					}
				};
			
				// CreateIfValid gives null for a frame that fails validation, and such a frame
				// yields nothing.
				if (frame.CreateIfValid() is { } created) yield return created;
			}
		}
    }
	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync(CancellationToken Token) => Cache;
}
