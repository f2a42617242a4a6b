/*
 * Turns each chart-of-account category record into at most one general-ledger category frame,
 * emitted only when the category include setting is enabled.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class ChartOfAccountCategoryAgent : Agent<ChartOfAccountCategory, Include_Any>
{
	public required Include_GlCategory Include_GlCategory
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ChartOfAccountCategory Input, QueryExtractorInputContext InputContext)
	{
		string categoryId = GetChartOfAccountCategoryId(Input.Id);

		// When disabled, the iterator ends without yielding, so this record adds nothing to the
		// output.
		if (Include_GlCategory.IsEnabled())
		{
			// An inactive source record yields an Inactive packet; every other record is Active.
			PacketStatus status = Input.IsInactive ? PacketStatus.Inactive : PacketStatus.Active;
			// Metadata from the input record and the target time zone is attached before Create
			// finishes the frame.
			Frame<GlCategoryPacket> categoryFrame = new Frame<GlCategoryPacket>()
			{
				Original =
				{
					Status = status,
					Id = categoryId,
					Subject = Input.Subject
				}
			}
			.WithMeta(Input, TargetTimeZone)
			.Create();

			yield return categoryFrame;
		}
	}
}
