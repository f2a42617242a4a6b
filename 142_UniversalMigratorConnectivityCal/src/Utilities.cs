/*
 * Declares request contracts: one yields key/value argument pairs, and two carry a TeamId or OrgId
 * that can be set only during initialization.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.Cal
{
    public interface IArgRequest
    {
        IEnumerable<(string Key, string Value)> GetArgs();
    }

    public interface ITeamEndpoint
    {
        long TeamId { get; init; }
    }

    public interface IOrgEndpoint
    {
        long OrgId { get; init; }
    }
}
