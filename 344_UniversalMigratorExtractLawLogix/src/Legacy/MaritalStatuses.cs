/*
 * Maps legacy marital status codes 1–5 and 7 to MaritalStatus; code 6 and every other value yield
 * Unknown.
 */
using System;
using System.Linq;

namespace UniversalMigrator.Extract.LawLogix.Legacy;

internal static class MaritalStatuses
{
    public static MaritalStatus Parse(long Input) => Input switch
    {
        0x1 => MaritalStatus.Single,
        0x2 => MaritalStatus.Married,
        0x3 => MaritalStatus.Divorced,
        0x4 => MaritalStatus.Widowed,
        0x5 => MaritalStatus.Separated,
        0x7 => MaritalStatus.Engaged,
        _ => MaritalStatus.Unknown
    };
}
