/*
 * Reads event tags from a Lawcus API cache and turns each one into a calendar-entry-category
 * packet. The base agent pulls items through GetItemsAsync and passes each to ConvertItemAsync.
 * ConvertItemAsync emits at most one frame per tag, and only while the calendar-entry-category
 * option is switched on.
 */
using Praxis.Core.Reporting.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Lawcus.Models;
using UniversalMigrator.Storage;
using Tag = UniversalMigrator.Data.Tables.Tag;
using Task = UniversalMigrator.Data.Tables.Task;
using Matter = UniversalMigrator.Data.Tables.Matter;
using User = UniversalMigrator.Data.Tables.User;
using Contact = UniversalMigrator.Data.Tables.Contact;
using System.Collections.Immutable;
using System.Runtime.ExceptionServices;
using Praxis.Core.Logic;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Common.Lawcus;

namespace UniversalMigrator.Extract.Lawcus.Agents
{
    internal class CalendarEntryCategoryAgent : Agent<TagJson, Include_Any>
    {
        public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
        /// <summary>
        /// Event-tag cache that is returned directly as the item stream, so it has to enumerate as
        /// TagJson.
        /// </summary>
        public required EventTagApiCache Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
        {
            // The packet id comes from AgentHelpers.GetTagId, the same helper the contact and
            // matter tag agents use for their ids.
            string Identifier = AgentHelpers.GetTagId(Input.Id);
            // When the option is off, nothing is yielded. Otherwise one frame carries the id, the
            // tag name (empty string when null) and the whole tag serialized as source content.
            if (FlagOptions.IsEnabled(Include_CalendarEntryCategory, false))
                yield return new Frame<CalendarEntryCategoryPacket>()
                {
                    Original =
                    {
                        Id = Identifier,
                        Subject = Input.Name ?? string.Empty,
                    },
                    Source =
                    {
                        Content = Serialize(Input)
                    }
                }.Create();
        }
        protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
            => Cache;
    }
}
