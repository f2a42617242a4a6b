/*
 * Builds Application Insights clients for a product and keeps every client it creates in Clients,
 * so that TelemetryFlushingExtension can flush them all. CreateConfig takes the product's
 * connection string; if that string is blank, telemetry, offline storage, live metrics and
 * trace-based log sampling are all turned off. Each client is tagged with the user name, machine
 * name, OS version, a new session id of its own and the product version.
 */
using Framework.Products;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;

namespace Framework.Telemetry;

public class TelemetryClientFactory(
    ProductDefinition Product)
{
    protected ProductDefinition Product { get; } = Product;

    /// <summary>
    /// Each call to CreateClient replaces this with a new array that has one more client, and
    /// clients are never removed.
    /// </summary>
    public ImmutableArray<TelemetryClient> Clients { get; private set; } = ImmutableArray<TelemetryClient>.Empty;

    public virtual TelemetryConfiguration CreateConfig()
    {
        var config = new TelemetryConfiguration();

        var connectionString = this.Product.TelemetryConnectionString;
        // The two checks are complementary, so exactly one of them applies to any string.
        if (connectionString.IsBlank())
        {
            config.DisableOfflineStorage = true;
            config.DisableTelemetry = true;
            config.EnableLiveMetrics = false;
            config.EnableTraceBasedLogsSampler = false;
            config.ConnectionString = "InstrumentationKey=00000000-0000-0000-0000-000000000000;";
        }
    
        if (connectionString.IsNotBlank())
        {
            config.ConnectionString = connectionString;
        }

        return config;
    }

    public TelemetryClient CreateClient(
        TelemetryConfiguration? Config = default)
    {
        // A config passed in by the caller is used as is; otherwise a new one is built from the
        // product.
        var client = this.CreateClientInternal(Config);
        this.Clients = this.Clients.Add(client);
        return client;
    }

    protected virtual TelemetryClient CreateClientInternal(
        TelemetryConfiguration? Config = default)
    {
        var client = new TelemetryClient(Config ?? this.CreateConfig())
        {
            Context =
            {
                User =
                {
                    Id = Environment.UserName
                },
                Device =
                {
                    Id = Environment.MachineName,
                    OperatingSystem = Environment.OSVersion.ToString()
                },
                Session =
                {
                    Id = Guid.NewGuid().ToString()
                },
                Component =
                {
                    Version = this.Product.Version.ToString()
                }
            }
        };

        return client;
    }
}
