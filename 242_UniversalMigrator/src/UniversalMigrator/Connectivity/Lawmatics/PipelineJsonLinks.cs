/*
 * Links record for a pipeline; it adds no members to JsonLinks.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PipelineJsonLinks : JsonLinks
    {
    }
}
