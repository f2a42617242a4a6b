/*
 * Turns each legacy expense activity template into at most one expense activity template packet.
 * It copies the id, reference code, subject and description unchanged, and yields nothing when the
 * template include switch is disabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Juris.Agents;
internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		var Id = Input.Id;
		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			var Result = new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
				},
			}.Create();
			yield return Result;
		}
	}
}
