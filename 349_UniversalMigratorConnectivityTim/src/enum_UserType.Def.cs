/*
 * User kinds, where Unknown is the zero default and Support and TimeKeeper carry EnumValue
 * strings.
 */
using UniversalMigrator.Attributes;

namespace UniversalMigrator.Connectivity.TimeSolv;

public enum UserType
{
    Unknown = 0,

    [EnumValue("1")]
    Support = 1,

    [EnumValue("2")]
    TimeKeeper = 2
}
