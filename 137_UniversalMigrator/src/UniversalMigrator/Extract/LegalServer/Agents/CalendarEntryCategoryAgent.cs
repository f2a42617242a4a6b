/*
 * Turns each preset record from the calendar category query into one calendar entry category
 * frame, while that include switch is enabled. The frame id is derived from the preset's Uuid.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LegalServer.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Mapper;

namespace UniversalMigrator.Extract.LegalServer.Agents
{
	class CalendarEntryCategoryAgent : Agent<PresetJson, Include_Any>
	{
		public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
		public required CalendarEntryCategoryApiQuery Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(PresetJson Input, AgentContext InputContext)
		{
			string CalendarEntryCategoryId = GetCalendarEntryCategoryId(Input.Uuid);

			if (Include_CalendarEntryCategory.IsEnabled())
			{
				// Inactive presets are still emitted but marked Deleted, not skipped. A null Name
				// becomes an empty Subject.
				yield return new Frame<CalendarEntryCategoryPacket>
				{
					Original =
					{
						Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
						Id = CalendarEntryCategoryId,
						Subject = Input.Name ?? string.Empty
					},
						Source = { Content = Serialize(Input) }
				}.CreateIfValid();
			}
		}

		#region Cache
		/// <summary>
		/// The query is returned as the item stream, without wrapping.
		/// </summary>
		protected override IAsyncEnumerable<PresetJson> GetItemsAsync(CancellationToken Token) => Cache;
		#endregion Cache
	}
}
