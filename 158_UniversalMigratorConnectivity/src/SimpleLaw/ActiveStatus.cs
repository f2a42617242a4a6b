/*
 * Active-state codes; lowercase members 3 and 4 are distinct from Active and Inactive.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public enum ActiveStatus
    {
        Unknown = 0,
        Active = 1,
        Inactive = 2,
        active = 3,
        inactive = 4

    }
}
