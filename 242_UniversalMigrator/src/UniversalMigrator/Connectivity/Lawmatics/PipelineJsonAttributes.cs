/*
 * Attributes read back for a pipeline; its debugger display adds only Name after the base output.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PipelineJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }

        public string Description { get; init; }

        /// <summary>
        /// Nullable, so a missing list stays null instead of becoming a default ImmutableArray.
        /// </summary>
        public ImmutableArray<string>? Statuses { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
        }
    }
}
