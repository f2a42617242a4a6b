/*
 * Declares swapping for an auth response covering several applications at once, or a single
 * application.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ITokenSwapEndpoint : IApiEndpoint
{
    Task<AuthResponseJson> GetTokenAsync(
        IEnumerable<Application> Applications,
        CancellationToken Token = default
    );

    /// <summary>
    /// Single-application overload; returns the same response type.
    /// </summary>
    Task<AuthResponseJson> GetTokenAsync(
        Application Application,
        CancellationToken Token = default
    );
}
