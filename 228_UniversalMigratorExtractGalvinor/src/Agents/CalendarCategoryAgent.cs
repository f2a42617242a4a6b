/*
 * Builds calendar entry category packets from the cached legacy calendar codes. GetItemsAsync
 * supplies only the codes whose type is Category, and ConvertItemAsync maps each of them to at
 * most one packet when the include flag is enabled.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Galvinor.Agents
{
    internal class CalendarCategoryAgent :
        Agent<CalendarCode, Include_Any>
    {
        public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

        public required CalendarCodeCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            CalendarCode Input,
            QueryExtractorInputContext InputContext)
        {
            var CalendarEntryCategoryId = GetCalendarCodeId(Input.Id);

            if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
            {
                var output = new Frame<CalendarEntryCategoryPacket>();

                output.Original.Id = CalendarEntryCategoryId;

                output.Original.ReferenceCode = Input.ReferenceCode;

                output.Original.Subject = Input.Subject;

                // When CreateIfValid returns null, this code yields nothing.
                if (output.CreateIfValid() is { } Result)
                    yield return Result;
            }
        }

        /// <summary>
        /// The filter runs over the cache, so codes of any other type never reach ConvertItemAsync
        /// through this agent.
        /// </summary>
        protected override IAsyncEnumerable<CalendarCode> GetItemsAsync(CancellationToken Token) =>
            Cache.Where(x => x.CodeType == CalendarCodeType.Category);
    }
}
