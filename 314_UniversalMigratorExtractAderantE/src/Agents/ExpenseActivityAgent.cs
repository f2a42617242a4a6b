using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>
/// Converts each live expense record into one expense packet plus, when enabled, an activity tag
/// link keyed on its template.
/// </summary>
internal class ExpenseActivityAgent:Agent<ExpenseActivity, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
	public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

	public required ExpenseActivityTemplateCache  Templates { protected get; init; }
	public required ExpenseActivityCache Cache { protected get; init; }
	public required ExpenseActivityNoteCache Notes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivity Input, QueryExtractorInputContext InputContext)
	{
		var id = $"{Input.Id}";
		var parentType = MigrationDbContextTables.ExpenseActivityPacket;

		//compute invoice for the linked amount
		var invoiceId = Input.Invoice_Id;
		var invoiceAmount = Input.Billed_Total;

		//some older data sets linkage between Billed_Total even though not actually billed
		if (!Include_ExpenseActivity.Includes_Invoice(invoiceId))
		{
			// Billed items keep Billed_Total even when their invoice is excluded; only unbilled
			// ones are re-priced from ToBill_Total.
			if (Input.Status != ActivityStatus.Billed)
			{
				//back price it for a backing invoice we will never link
				invoiceAmount = Input.ToBill_Total;
				// Clearing the id leaves the packet's invoice link as an empty string, since
				// "{null}" interpolates to nothing.
				invoiceId = null;
			}
		}

		//kind is stuffed at type level
		ExpenseActivityPacketKind kind = Input.Type switch
		{
			ExpenseActivityType.HardCost => ExpenseActivityPacketKind.HardCost,
			ExpenseActivityType.SoftCost => ExpenseActivityPacketKind.SoftCost,
			_ => ExpenseActivityPacketKind.Undeclared
		};

		string? description = Notes.ById.TryGetValue(Input.Note_Id, out var note) ? note.Description : null;

		//work out the unit and find the unit in the template reference cache
		var unitCount = decimal.One;
		// With zero billed units the whole amount is one unit, e.g. total 40 gives count 1 at rate
		// 40; 4 units give rate 10.
		var unitRate = invoiceAmount;
		var unitKind = string.Empty;
		if (Input.Billed_Units != decimal.Zero)
		{
			unitCount = Input.Billed_Units;
			unitRate = invoiceAmount / unitCount;
		}
		if(Templates.ById.TryGetValue(Input.ExpenseActivityTemplateId, out var template))
		{
			unitKind = template.UnitName;
			// A note description wins; the template description only fills a blank one.
			if(description.IsBlank())
			{
				description = template.Description;
			}
		}
		
		var LegalMatterParentId = $"{Input.Matter_Id}";
		var LegalMatterParentType = MigrationDbContextTables.MatterPacket;
		
		yield return Frame.Create(new ExpenseActivityPacket
		{
			Id = id,
			Kind = kind,
			Description = description ?? string.Empty,
			Date = Input.Date,
			Total = { Override = invoiceAmount },

			Unit = new BillingUnit
			{
				Kind = unitKind,
				Rate = unitRate,
				Count = unitCount
			},

			Parent = PolymorphicIds.From(LegalMatterParentId, LegalMatterParentType),
			ArInvoice = { Id = $"{invoiceId}" },
			ExpenseActivityTemplate = { Id = Input.ExpenseActivityTemplateId },

			Created = { By = PolymorphicIds.FromUser($"{Input.Created_By}") },
			Updated = { At = Input.Updated_At },
		});

		//any tag
		if (Include_ActivityTagRelatedExpenseActivity.IsEnabled())
		{
			string[] tags = [GetActivityTagCostId(Input.ExpenseActivityTemplateId)];
			// Distinct and blank filtering keep a missing tag id or a repeat from producing an
			// empty or duplicate link.
			foreach (var tagId in tags.Distinct().WhereIsNotBlank().ToList())
			{
				yield return Frame.CreateIfValid(new ActivityTagRelatedEntityPacket
				{
					Id = Frame.AggregateId([id, parentType, tagId]),
					ActivityTag = { Id = tagId },
					RelatedTo = PolymorphicIds.From(id, parentType)
				});
			}
		}
	}

	protected override IAsyncEnumerable<ExpenseActivity> GetItemsAsync(CancellationToken Token)
	{
		//skip deleted or incomplete items... be careful that the predicate is a match, not an exclusion, there are some in-use entity statuses this doesnt cover (i.e. deleted is not just a literal value)
		var items = Cache.SafeValues.Where(x =>
			x.Status is not ActivityStatus.Unknown and not ActivityStatus.Deleted);

		return items.ToAsyncEnumerable();
	}
}
