/*
 * Client states, where each non-zero member carries an EnumValue string equal to its number and
 * Unknown carries none.
 */
using UniversalMigrator.Attributes;

namespace UniversalMigrator.Connectivity.TimeSolv;

public enum ClientStatus
{
    Unknown = 0,

    [EnumValue("1")]
    Active = 1,

    [EnumValue("2")]
    Inactive = 2,

    [EnumValue("3")]
    Prospect = 3
}
