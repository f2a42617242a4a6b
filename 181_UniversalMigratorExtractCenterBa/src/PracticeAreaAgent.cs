/*
 * Builds practice-area frames from the drop-down values in the resolved matter and
 * potential-new-client definitions, merging entries that share a key, and passes each frame
 * through conversion unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents
{
    internal class PracticeAreaAgent : Agent<Frame, Include_Any>
    {
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }
        public required ResolvedMatterDefinitionCache Cache1 { protected get; init; }
        public required ResolvedPotentialNewClientDefinitionCache Cache2 { protected get; init; }

        /// <summary>
        /// Each frame is yielded once as-is, with no further conversion.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, AgentContext InputContext)
        {
            yield return Input;
        }

        protected override async IAsyncEnumerable<Frame> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
        {
            // When this include is disabled, no frames are produced at all.
            if (Include_PracticeArea.IsEnabled())
            {
                // A null cache value or missing field on either side contributes nothing, and
                // because the matter values are concatenated first, a key found in both caches
                // takes its subject from the matter definition.
                foreach (var Group in (Cache1.Value?.Fields?.PracticeArea?.DropDownValues).EmptyIfNull().Concat((Cache2.Value?.Fields?.PracticeArea?.DropDownValues).EmptyIfNull()).GroupBy(x => x.Key).ToList())
                {
                    var (id, dropdownvalues) = Group;

                    yield return new Frame<PracticeAreaPacket>
                    {
                        Original =
                        {
                            Id = id.Coalesce(),
                            Subject = dropdownvalues.First().Value.Coalesce(),
                        }
                    }.CreateIfValid();
                }
            }
        }
    }
}
