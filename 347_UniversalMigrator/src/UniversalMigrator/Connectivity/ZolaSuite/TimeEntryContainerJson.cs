/*
 * Wraps time activities under ClientTimeInfoList, which stays null when the payload lacks it.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;
public record TimeEntryContainerJson : JsonRecord
{
    public ImmutableArray<TimeActivityJson>? ClientTimeInfoList { get; init; }
}
