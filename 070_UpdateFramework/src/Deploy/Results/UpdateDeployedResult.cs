/*
 * Success result of a deployment, listing the updated install locations in order and the file path
 * used for each.
 */
using System.Collections.Immutable;
using UpdateFramework.Data;
using UpdateFramework.Data.Results;

namespace UpdateFramework.Deploy.Results
{
    public record UpdateDeployedResult : SuccessResult
    {
        public UpdateDeployedResult()
        {
            Locations = ImmutableList<InstallLocation>.Empty;
            // Both start empty so a default result never holds null collections.
            Paths = ImmutableDictionary<InstallLocation, string>.Empty;
        }

        public ImmutableList<InstallLocation> Locations { get; init; }

        public ImmutableDictionary<InstallLocation, string> Paths { get; init; }
    }
}
