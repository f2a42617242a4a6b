/*
 * Turns each distinct, non-blank contact type in the contact cache into one contact category
 * packet. The type string itself becomes the id and the subject, and a packet is emitted only when
 * the contact category include option is enabled.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Caching;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

internal class ContactCategoryAgent : Agent<string, Include_Any>
{
	public required Include_ContactCategory Include_ContactCategory { protected get; init; }
	public required ContactApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.CloudLex.ApiClient ApiClient)
	{
		// A null input becomes an empty id, while Subject keeps the raw value.
		var InputId = Input ?? "";
		if (this.Include_ContactCategory.IsEnabled())
		{
			var Packet = new Frame<ContactCategoryPacket>()
			{
				Original = new()
				{
					Id = InputId,
					Subject = Input
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			};
			yield return Packet.Create();
		}
	}

	/// <summary>
	/// ToList snapshots the distinct types once, so the set of items is fixed before conversion
	/// starts.
	/// </summary>
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) => this.Cache
		.Values
		.Select(x => x.Type)
		.Distinct()
		.WhereIsNotBlank()
		.ToList()
		.ToAsyncEnumerable();
}
