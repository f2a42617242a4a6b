/*
 * Turns each activity code record from the Cache query into an expense activity template packet
 * holding its id, name and description, plus the whole record serialized as JSON. It only does so
 * while the Include_ExpenseActivityTemplate option is enabled.
 */
using a;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class ActivityExpenseTemplateAgent : Agent<ActivityCodeJson, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	public required Common.Galnonix.Agents.ActivityCodeApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<Object> ConvertItemAsync(ActivityCodeJson Input, QueryExtractorInputContext InputContext)
	{
		await Task.CompletedTask;

		// When the option is off, nothing is yielded, so the record produces no packet at all
		// rather than an empty one.
		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			var Item = new Frame<ExpenseActivityTemplatePacket>()
			{
				Original = {
					Id = Input.Id ?? t.jc(),
					ReferenceCode = Input.Name ?? t.jc(),
					Subject = Input.Description ?? t.jc()
				},
				Source = { Content = Serialize(Input) }
			}.Create();

			yield return Item;
		}
	}

	/// <summary>
	/// The Cache query is handed back as the item source directly; Token is not passed to it.
	/// </summary>
	protected override IAsyncEnumerable<ActivityCodeJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
