/*
 * Holds a matter id and its anticipated disbursements; the nullable array keeps a missing list
 * apart from an empty one.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public record ListAnticipatedDisbursementResponseJson : JsonRecord
{
    public string? MatterId { get; init; }
    public ImmutableArray<AnticipatedDisbursementJson>?  AnticipatedDisbursementList { get; init; }
}
