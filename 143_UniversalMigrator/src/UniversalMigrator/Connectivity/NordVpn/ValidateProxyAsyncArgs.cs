using System.Net;

namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>Encapsulates all the arguments related to a check that verifies a <see cref="Shard"/> satisfies all the requirements of a given <see cref="IWebProxy"/>.</summary>
public record ValidateProxyAsyncArgs() : DisplayRecord {
    /// <inheritdoc/>
    /// <value>The <see cref="Shard"/> against which a test will be performed.</value>
    public required Shard Shard { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="ServerResponseView"/> that corresponds to the <see cref="Shard"/>.</value>
    public required ServerResponseView View { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="Server"/> that corresponds to the <see cref="View"/>.</value>
    public required ServerView Server { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="IWebProxy"/> being analysed in order to check its compatibility with <see cref="Shard"/>.</value>
    public required IWebProxy Proxy { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="System.Uri"/> that represents <see cref="Shard"/>.</value>
    public required Uri ProxyUri { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="ICredentials"/> that are specific to <see cref="Shard"/>.</value>
    public required ICredentials ProxyCredentials { get; init; }
    /// <inheritdoc/>
    /// <value>The <see cref="NordWebProxyServerFilterOptions"/> that will be used to compare <see cref="Shard"/> to <see cref="Server"/>.</value>
    public required NordWebProxyServerFilterOptions Options { get; init; }
    /// <value>The <see cref="CancellationToken"/> used to cancel the check.</value>
    public required CancellationToken Token { get; init; }
}
