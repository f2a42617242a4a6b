/*
 * Converts each legacy expense activity template into a template packet with its id, reference
 * code and subject, yielding it only when the template include is enabled.
 */
using U = UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class ExpenseActivityTemplateAgent : Agent<Legacy.ExpenseActivityTemplate, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		// This is the same helper the expense activity agent uses on its category id, so a
		// template id here and a category id there that are equal map to the same packet id.
		var PacketId = GetExpenseActivityTemplateId(Input.Id);

		if (Include_ExpenseActivityTemplate.IsEnabled(false))
		{
			var Result = new U.Frame<U.ExpenseActivityTemplatePacket?>
			{
				Original = new()
				{
					Id = PacketId,
					ReferenceCode = Input.ReferenceCode,

					Subject = Input.Subject,
				},
			}.CreateIfValid();

			yield return Result;
		}
	}
}
