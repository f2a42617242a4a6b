using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// Turns each chart-of-accounts row into a ledger category under its account category, whose
/// description names its kind; an inactive one is archived.
/// </summary>
internal class ChartOfAccountAgent : Agent<ChartOfAccount, Include_Any>
{
	public required Include_GlCategory Include_GlCategory { protected get; init; }

	public required ChartOfAccountCategoryCache Categories { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ChartOfAccount Input, QueryExtractorInputContext InputContext)
	{
		if (Include_GlCategory.IsEnabled())
		{
			var Category = new Frame<GlCategoryPacket>
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					Id = $"{Input.Id}",
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Description,
				},
			};
			// An account whose category is not found keeps the packet's own kind.
			if (Categories.ById.TryGetValue(Input.ChartOfAccountCategoryId) is { } Kind)
				Category.Original.Kind = Kind.Description;

			yield return Category.WithMeta(Input).CreateIfValid();
		}
	}
}
