/*
 * Defines enums for task subtypes and call types; in both, Unknown is zero, so an unset value
 * reads as Unknown.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public enum TaskJsonBaseTaskSubType
{
    Unknown   = 0,
    Task      = 1,
    Email     = 2,
    LinkedIn  = 3,
    ListEmail = 4,
    Cadence   = 5,
    Call      = 6
}

public enum TaskJsonBaseCallType
{
    Unknown  = 0,
    Inbound  = 1,
    Internal = 2,
    Outbound = 3
}
