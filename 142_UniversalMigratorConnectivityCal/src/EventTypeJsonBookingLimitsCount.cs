/*
 * Immutable per-period limits; each count reads as zero when the JSON omits it.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public record EventTypeJsonBookingLimitsCount : JsonRecord
{
    public long Day   { get; init; }
    public long Week  { get; init; }
    public long Month { get; init; }
    public long Year  { get; init; }
}
