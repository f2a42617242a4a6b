/*
 * Turns each cached activity template into at most one frame: a time template frame when its kind
 * is Time and time templates are included, or an expense template frame when its kind is Expense
 * and expense templates are included. Templates of any other kind, or whose include is off, yield
 * nothing. Both frame types carry the same id, reference code and subject.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

internal class ActivityTemplateAgent : Agent<ActivityTemplate, Include_Any>
{
	public required Include_TimeActivityTemplate Include_TimeActivityTemplate { protected get; init; }

	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required ActivityTemplateCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		// Both branches reuse this text form of the numeric id, so a template's frame id is the
		// same whichever packet type it becomes.
		string activityTemplateId = $"{Input.Id}";
		bool timeEnabled = this.Include_TimeActivityTemplate.IsEnabled() && Input.Kind == ActivityTemplateKind.Time;
		bool expenseEnabled = this.Include_ExpenseActivityTemplate.IsEnabled() && Input.Kind == ActivityTemplateKind.Expense;

		if (timeEnabled)
		{
			Frame<TimeActivityTemplatePacket> Output = new Frame<TimeActivityTemplatePacket>
			{
				Original =
				{
					Id = activityTemplateId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();

			yield return Output;
		}

		if (expenseEnabled)
		{
			Frame<ExpenseActivityTemplatePacket> Output = new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					Id = activityTemplateId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject
				}
			}.Create();

			yield return Output;
		}
	}

	protected override IAsyncEnumerable<ActivityTemplate> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
