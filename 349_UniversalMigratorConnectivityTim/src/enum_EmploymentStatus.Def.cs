/*
 * Employment kinds, where Unknown is the zero default and has no EnumValue attribute.
 */
using UniversalMigrator.Attributes;

namespace UniversalMigrator.Connectivity.TimeSolv;

public enum EmploymentStatus
{
    Unknown = 0,

    [EnumValue("1")]
    Employee = 1,

    [EnumValue("2")]
    Contractor = 2
}
