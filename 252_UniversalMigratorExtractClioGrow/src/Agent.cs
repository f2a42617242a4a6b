/*
 * Base for ClioGrow extractor agents that provides shared helpers: serializing source records to
 * JSON, building view URLs through the default API client, and deriving prefixed ids for intake
 * statuses and referral sources.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json.Extensions;
using Framework;
using Framework.Connectivity.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;
using UniversalMigrator.Connectivity.ClioGrow.Base;
using UniversalMigrator.Common.ClioGrow.Agents;
using UniversalMigrator.Logging;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

namespace UniversalMigrator.Extract.ClioGrow.Agents;
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> 
    where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static string? Serialize<T>(T? Content) => ConfiguredJsonSerializers.Default.Serialize(Content);
    /// <summary>
    /// Returns an empty string rather than null when no default client is configured.
    /// </summary>
    protected string? GetViewUrl(object? Input) =>
        ApiClients.DefaultClient is { } ApiClient ? ApiClient.GetViewUrl(Input) : string.Empty;

    /// <summary>
    /// Both id helpers prefix under the custom-field preset packet table. The status is formatted
    /// as text, so a null status gives an empty suffix.
    /// </summary>
    protected static string GetIntakeStatusId(IntakeStatus? Input) =>
        Frame.PrefixId(MigrationDbContextTables.CustomFieldPresetPacket, $"{Input}");
    protected static string GetReferralSourceId(long? Id) =>
        Frame.PrefixId(MigrationDbContextTables.CustomFieldPresetPacket, Id);

    protected static string Warning { get; } = "";
}
