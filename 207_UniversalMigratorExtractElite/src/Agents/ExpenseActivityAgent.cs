/*
 * Turns cached expense activities into one expense activity packet each, keeping only activities
 * whose invoice is included by the expense activity setting. Each packet takes its description
 * from a separate description cache keyed by activity id, and links to its matter, invoice,
 * template and user by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

#pragma warning disable VSTHRD103 // Call async methods when in an async method

#nullable enable

namespace UniversalMigrator.Extract.Elite.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivity, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required ExpenseActivityCache Cache { protected get; init; }
	public required ExpenseActivityDescriptionAggregateCache Descriptions { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity Input,
		QueryExtractorInputContext InputContext)
	{
		// Any type other than hard or soft cost maps to Unknown instead of failing.
		var ExpenseActivityKind = Input.Type switch
		{
			ExpenseActivityType.HardCost => ExpenseActivityPacketKind.HardCost,
			ExpenseActivityType.SoftCost => ExpenseActivityPacketKind.SoftCost,
			_ => ExpenseActivityPacketKind.Unknown
		};

		// Looked up by activity id; an activity with no entry in the description cache still
		// yields a packet.
		var NarrativeLayoutV1 = Descriptions.ById.TryGetValue(Input.Id).Coalesce();
		var ExpenseActivityPacket = new Frame<ExpenseActivityPacket>
		{
			Original =
			{
				Id = $"{Input.Id}",
				Kind = ExpenseActivityKind,
				Description = NarrativeLayoutV1,
				Date = Input.Billed_Date,
				Total =
				{
					Override = Input.Billed_Total
				},
				Unit =
				{
					Rate = Input.Billed_Rate,
					Count = Input.Billed_Quantity
				},
				Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
				ArInvoice =
				{
					Id = $"{Input.InvoiceId}"
				},
				ExpenseActivityTemplate =
				{
					Id = Input.ExpenseActivityTemplateId
				},
				User =
				{
					Id = Input.UserId
				}
			}
		}.Create();
		yield return ExpenseActivityPacket;
	}

	protected override IAsyncEnumerable<ExpenseActivity> GetItemsAsync(CancellationToken Token)
	{
		// The invoice filter runs before conversion, so excluded activities never reach
		// ConvertItemAsync.
		return Cache.SafeValues.Where(x => Include_ExpenseActivity.Includes_Invoice(x.InvoiceId)).ToAsyncEnumerable();
	}
}
