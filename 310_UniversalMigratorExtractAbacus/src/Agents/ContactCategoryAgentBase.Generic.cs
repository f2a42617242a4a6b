/*
 * Emits one contact category packet per distinct non-blank reference code in the law code cache.
 * Each packet id joins the category passed to the constructor with that code.
 */
using System.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal class ContactCategoryAgentBase<TLawCodeCache>(string Category) : Agent<LawCode, Include_ContactCategory>
	where TLawCodeCache : LawCodeTypeCache
{
	protected string Category { get; } = Category;

	public required TLawCodeCache LawCodes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(LawCode Input, QueryExtractorInputContext InputContext)
	{
		yield return Frame.Create<ContactCategoryPacket>(z =>
		{
			z.Id = Frame.AggregateId(Category, Input.ReferenceCode ?? "");
			z.ReferenceCode = Input.ReferenceCode ?? "";

			z.Subject = Input.Subject ?? "";
		});
	}

	protected override IAsyncEnumerable<LawCode> GetItemsAsync(CancellationToken Token)
	{
		// Duplicates of a reference code collapse to the entry with the longest Subject, with null
		// counted as length zero, so "Tax law" beats "Tax".
		return LawCodes.Values.Where(x => x.ReferenceCode.IsNotBlank()).GroupBy(x => x.ReferenceCode).Select(x => x.OrderByDescending(y => y.Subject?.Length ?? 0).First()).ToAsyncEnumerable();
	}
}
