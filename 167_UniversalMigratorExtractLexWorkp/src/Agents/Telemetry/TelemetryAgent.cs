/*
 * Sends one telemetry record through the default API client when the agent lists its items, yet
 * yields no items itself; any input handed to it for conversion passes through unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.LexWorkplace.Agents.Telemetry;

internal class TelemetryAgent : Agent<object, Include_Any>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Each input comes back as is, one output per input.
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Without a default client, nothing is sent and the sequence ends empty.
        if (ApiClients.DefaultClient is { } Client)
        {
            var Request = new UniversalMigrator.Connectivity.LexWorkplace.CreateTelemetryRequest
            {
                Branch = Runtime.BuildTarget(),
                RuntimeEnvironment = Runtime.BuildTarget(),
                Timestamp = DateTimeOffset.UtcNow,
                SessionStartTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                SessionDurationMs = 1234567890,
                UserAgent = System.Net.Http.UserAgents.Default,
                CurrentPath = Runtime.TryGetCurrentPath(),
                Platform = Runtime.TryGetCurrentOS()
            };

            // Awaited before the sequence ends, so enumeration completes only after the request
            // finishes or throws.
            await Client.Telemetry.CreateAsync(Request, Token).DefaultAwait();
        }

        yield break;
    }
}
