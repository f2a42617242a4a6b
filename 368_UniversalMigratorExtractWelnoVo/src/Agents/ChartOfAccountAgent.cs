/*
 * Converts each legacy chart of account into a GL category packet with its converted id and
 * reference code. The packet is produced only when the GL category include toggle is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.WelnoVo.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class ChartOfAccountAgent : Agent<ChartOfAccount, Include_Any>
{
	public required Include_GlCategory Include_GlCategory
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ChartOfAccount Input, QueryExtractorInputContext InputContext)
	{
		// The id is converted whether or not the toggle is enabled.
		string chartOfAccountId = GetChartOfAccountId(Input.Id);
		if (Include_GlCategory.IsEnabled())
		{
			Frame<GlCategoryPacket> glCategory = new();
			glCategory.Original.Id = chartOfAccountId;
			glCategory.Original.ReferenceCode = Input.ReferenceCode;
			yield return glCategory.Create();
		}
	}
}
