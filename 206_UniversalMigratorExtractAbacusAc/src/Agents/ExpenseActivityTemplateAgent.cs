/*
 * Emits one expense activity template packet per template read from the injected template cache,
 * carrying its id, display number as reference code and subject. Nothing is emitted while the
 * template include option is disabled.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplate, Include_Any>
{
	public required Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
	{
		protected get;
		init;
	}

	public required ExpenseActivityTemplateCache Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityTemplate Input, QueryExtractorInputContext InputContext)
	{
		// A template without an id is still emitted, under DeliberatelyInvalidId.
		var instanceId = Input.Id ?? DeliberatelyInvalidId;

		if (Include_ExpenseActivityTemplate.IsEnabled())
		{
			var frame = new Frame<ExpenseActivityTemplatePacket>
			{
				Original =
				{
					Id = instanceId,
					ReferenceCode = Input.Display_Number,
					Subject = Input.Subject,
				}
			};
			yield return frame.Create();

		}
	}

	/// <summary>
	/// The cache itself is the async item source, so no query is run here.
	/// </summary>
	protected override IAsyncEnumerable<ExpenseActivityTemplate> GetItemsAsync(CancellationToken Token) => Cache;
}
