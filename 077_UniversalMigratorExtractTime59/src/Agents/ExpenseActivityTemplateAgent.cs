/*
 * Maps each legacy expense activity template record from the cached CSV query to one template
 * packet keyed by the record's own id. The packet carries the subject, description, unit rate and
 * the serialized source record.
 */
using System.Text.Json;

namespace UniversalMigrator.Extract.Time59.Agents;

using Conversion = ExpenseActivityTemplatePacket;
using CsvRecord = Connectivity.Time59.Legacy.ExpenseActivityTemplate;


internal class ExpenseActivityTemplateAgent : Agent<CsvRecord, Include_Any>
{
	public required Include_ExpenseActivityTemplate        Include_ExpenseActivityTemplate { protected get; init; }
	public required Common.Time59.Caching.ExpenseActivityTemplateCsvQuery Cache                           { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CsvRecord Input, QueryExtractorInputContext InputContext)
	{
		var sourceId = $"{Input.Id}";

		// The check runs once per record, so a disabled setting still enumerates the whole cache
		// but yields nothing for any record.
		if (Include_ExpenseActivityTemplate.IsEnabled() == false)
		{
			yield break;
		}

		var value = new Frame<Conversion>
		{
			Original =
			{
				Id          = sourceId,
				Subject     = Input.Subject,
				Description = Input.Description,
				Unit        = { Rate  = Input.UnitPrice },
			},
			Source =
			{
				Content = Serialize(Input),
			},
		};

		yield return value.Create();
	}

	/// <summary>
	/// Records come straight from the injected cached query, which serves as the async source.
	/// </summary>
	protected override IAsyncEnumerable<CsvRecord> GetItemsAsync(CancellationToken Token) => Cache;
}
