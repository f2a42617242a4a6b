/*
 * Holds a matter's detail as an immutable record of entries, an info block and table relations,
 * and adds only the info block to the base debugger display.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap
{
    public record MatterDetailJson
        : DisplayRecord
    {
        /// <summary>
        /// The default is Empty rather than a default ImmutableArray, which would throw when
        /// enumerated.
        /// </summary>
        public ImmutableArray<MatterDetailEntryJson> DetailEntries { get; init; }
            = ImmutableArray<MatterDetailEntryJson>.Empty;
        /// <summary>
        /// The five named info strings start empty rather than null when DetailInfo is not
        /// supplied.
        /// </summary>
        public MatterDetailInfoJson DetailInfo { get; init; } = new() { MatterDescription = "", CustomDescription = "", MatterFileNumber = "", MatterTypeId = "", MatterType = "" };
        public ImmutableArray<MatterDetailRelationJson> Relations { get; init; }
            = ImmutableArray<MatterDetailRelationJson>.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Add(this.DetailInfo);
        }
    }
}
