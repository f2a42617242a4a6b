/*
 * Reads matter tags from a Lawcus API cache and turns each one into a generic tag packet. The base
 * agent gets items from GetItemsAsync and passes each to ConvertItemAsync. ConvertItemAsync yields
 * one frame per tag while the tag option is on, and none while it is off.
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
    internal class MatterTagAgent : Agent<TagJson, Include_Any>
    {
        /// <summary>
        /// Shares its option type with the contact tag agent, so matter and contact tags are turned
        /// on or off together.
        /// </summary>
        public required Include_Tag Include_Tag { protected get; init; }
        public required MatterTagApiCache Cache { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
        {
            // The tag-id helper gives matter tag ids the same form as contact tag ids, and both
            // end up as TagPacket.
            string Identifier = AgentHelpers.GetTagId(Input.Id);
            if (FlagOptions.IsEnabled(Include_Tag, false))
                yield return new Frame<TagPacket>()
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
        /// <summary>
        /// Items come straight from the required matter-tag cache, without any filtering at this
        /// step.
        /// </summary>
        protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
            => Cache;
    }
}
