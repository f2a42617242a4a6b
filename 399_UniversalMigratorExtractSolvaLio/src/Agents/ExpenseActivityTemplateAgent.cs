/*
 * Turns each legacy expense activity template into one template packet when the template include
 * switch is enabled; otherwise the row yields nothing.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
    {
		// This check ignores the row itself, so the switch applies to every template alike.
		if(Include_ExpenseActivityTemplate.IsEnabled())
        {
			// Both the total override and the unit rate come from the template's rate, with count
			// one, so a rate of 50 gives a total of 50.
			Frame<ExpenseActivityTemplatePacket> Output = new()
			{
				Original =
				{
					Id = Input.Id,
					Subject = Input.Subject,
					Description = Input.Description,
					Total = { Override = Input.Rate },
					Unit =
					{
						Rate = Input.Rate,
						Count = decimal.One
					},
				},
			};

			yield return Output.Create();
		}
	}
}
