/*
 * User states, where Active and Inactive carry the EnumValue strings "1" and "2" and Unknown stays
 * zero.
 */
using UniversalMigrator.Attributes;

namespace UniversalMigrator.Connectivity.TimeSolv;

public enum UserStatus
{
    Unknown = 0,

    [EnumValue("1")]
    Active = 1,

    [EnumValue("2")]
    Inactive = 2
}
