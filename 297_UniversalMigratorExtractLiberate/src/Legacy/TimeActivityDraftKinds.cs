/*
 * Maps the numeric codes 35, 36, 135, 37 and 38 to TimeActivityDraftKind values, and maps null or
 * any other number to Unknown.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Liberate.Legacy;

internal static class TimeActivityDraftKinds
{
    public static TimeActivityDraftKind Parse(
		long? Input) => Input switch
            {
                35 => TimeActivityDraftKind.Chargeable,
                36 => TimeActivityDraftKind.NonChargeable,
                135 => TimeActivityDraftKind.Prospective,
                37 => TimeActivityDraftKind.Cancelled,
                38 => TimeActivityDraftKind.Transferred,
                _ => TimeActivityDraftKind.Unknown,
            };
}
