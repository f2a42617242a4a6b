using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Winvantage.Agents;

using Legacy = UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// Emits one ledger category per legacy receipt category when the ledger category option is on; a
/// blocked category is kept, archived, in the order of its id.
/// </summary>
class GLCategoryAgent : Agent<Legacy.GLCategory, Include_Any>
{
	public required Include_GlCategory Include_GlCategory { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.GLCategory Input, QueryExtractorInputContext InputContext)
	{
		if (Include_GlCategory.IsEnabled() == true)
		{
			Frame<GlCategoryPacket> Category = new();

			Category.Original.Id			= $"{Input.Id}";
			Category.Original.Status		= Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;
			Category.Original.ReferenceCode	= Input.ReferenceCode;
			Category.Original.Subject		= Input.Subject;
			Category.Original.DisplayOrder	= Input.Display_Order;
			Category.Source.Content			= SerializeToString(Input);

			yield return Category.Create();
		}
	}
}
