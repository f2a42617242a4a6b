/*
 * Turns each cached tag into at most one tag packet frame when tag processing is enabled. The
 * frame carries the mapped id, the mapped status, the name and the serialized tag as source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents
{
    /// <summary>Agent component to process tags.</summary>
    internal class TagAgent : Agent<TagJson, Include_Any>
    {
        /// <summary>Gets how to process tags.</summary>
        public required Include_Tag Include_Tag { protected get; init; }

        /// <summary>Gets or sets the cache.</summary>
        public required TagApiQuery Cache { protected get; init; }

        /// <inheritdoc/>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext)
        {
            // The id is mapped before the enabled check, so it is computed for every tag even when
            // no frame is produced.
            string id = GetTagId(Input.Id);

            if (Include_Tag.IsEnabled())
            {
                Frame<TagPacket> Output = new();
                Output.Original.Status = GetPacketStatus(Input.Status);
                Output.Original.Id = id;
                // A tag without a name stops its conversion with InvalidDataException.
                Output.Original.Subject = Input.Name ?? throw new InvalidDataException();

                Output.Source.Content = Serialize(Input);
                yield return Output.Create();
            }
        }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token = default)
        {
            return Cache;
        }
    }
}
