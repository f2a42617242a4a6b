/*
 * Turns each legacy office record into at most one office packet, and only when the office include
 * option is enabled. The packet carries an id derived from the legacy id, an active or inactive
 * status, a display order, the reference code and the subject.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
	internal class OfficeAgent
		: Agent<
			Legacy.Office, Include_Any
		>
	{
		public required Include_Office Include_Office { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(Office Input, QueryExtractorInputContext InputContext)
		{
			string Id = GetOfficeId(Input.Id);
			if (Include_Office.IsEnabled())
			{
				// The default office gets display order 0 and every other office gets 1.
				int IsDefault = !Input.IsDefault ? 1 : 0;
				PacketStatus Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
				yield return new Frame<OfficePacket>()
				{
					Original =
					{
						Status = Status,
						Id = Id,
						DisplayOrder = IsDefault,

						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
					}
				}.WithMeta(Input, TargetTimeZone)
					.Create();
			}
		}
	}
}
