using System.Text.Json.Serialization;
using Framework;

namespace UniversalMigrator.Engine;

public static class MigrationEngineOptionDefaults
{
    /// <summary>
    /// The browser authorization delay defaults to thirty minutes.
    /// </summary>
    public static TimeSpan Authorization_Browser_Delay { get; } = TimeSpan.FromMinutes(30);
}

/// <summary>
/// Settings for engines that read from a source; the batch sizes and intervals here control how
/// results are saved to the project database.
/// </summary>
public abstract record ExtractorEngineOptionsBase : MigrationEngineOptionsBase
{
    /// <summary>
    /// Number of agents to execute concurrently within this migration. This is useful
    /// if reading this migration data is the main bottleneck.
    /// Note that some agents cannot be executed concurrently within their own instance.
    /// This process is different than the 'Concurrent Agents' field of a migration.
    /// When this is 1, it means process one agent at a time.
    /// </summary>
    public Agents.Concurrent_Items Concurrent_Items { get; init; }

    /// <summary>
    /// Database save operations are batch processed.
    /// This governs the size of batch to save.
    /// If source is NOT SQL based, you likely want this value high, like 5,000.
    /// </summary>
    public Agents.Save_Batch_Sizes Save_Batch_Sizes { get; init; }

    /// <summary>
    /// Database save operations are batch processed.
    /// This governs the frequency batch to save.
    /// If source is NOT SQL based, you likely want this value high, like 500.
    /// </summary>
    public Agents.Save_Batch_Intervals Save_Batch_Intervals { get; init; }

    /// <summary>
    /// Optionally remove the source URI from the results, leaving only an agent
    /// key as a unique identifier.
    /// There are svistuations where the source URI contains sensitive or pointless data
    /// that that shouldn't appear in results.
    /// Using this value will remove the URI and use the agent key.
    /// Note that the 'Migration.Project' option may be same source URIs from the same adapter
    /// as this removal only occurs at the time of migration to the final results.
    /// </summary>
    public UniversalMigrator.Common.Agents.Project_Delete Project_Delete { get; init; }
}
/// <summary>
/// Settings for engines that write to a destination; concurrency here is separate from
/// Concurrent_Agents on the base record.
/// </summary>
public abstract record InjectorEngineOptionsBase : MigrationEngineOptionsBase
{
    /// <summary>
    /// Number of agents to execute concurrently within this migration. This is useful
    /// if writing to this destination is the main bottleneck.
    /// This process is different than the 'Concurrent Agents' field of a migration.
    /// When this is 1, it means process one agent at a time.
    /// </summary>
    public Agents.Concurrent_Groups Concurrent_Groups { get; init; }
}
/// <summary>
/// Shared by both reading and writing engines, so anything added here applies to every engine's
/// settings and serialized output.
/// </summary>
public abstract record MigrationEngineOptionsBase : DisplayRecord
{
    /// <summary>
    /// Kept out of JSON so that a written settings file carries the licence code but never the live
    /// engine instance.
    /// </summary>
    [JsonIgnore]
    public UniversalMigrator.Licensing.LicenseEngine License_Engine { get; set; }
    public string License_Code { get; init; }

    /// <summary>
    /// Path to a project .db file. If null, a project is created by default.
    /// The project is the current state of the tool in use. This includes
    /// a source of migration data.
    /// </summary>
    public ProjectDatabaseConnection Project_Database { get; set; }

    /// <summary>
    /// Settings to create a project when migration starts.
    /// If one already exists, it is used instead.
    /// </summary>
    public Common.Agents.Project_Create Project_Create { get; set; }

    /// <summary>
    /// Some native scripts can be generated within the adapter before it is saved.
    /// Referencing this agent to be be true will include the source file path
    /// of the script relevant to the migration.
    /// Your editor will recognize the path within the output log so you can click
    /// to open in your code editor. Known as 'clickable links'.
    /// </summary>
    public Agents.Include_CompletionScript_SourcePath Include_CompletionScript_SourcePath { get; init; }

    /// <summary>
    /// By default, the output log includes the cache path for all completion scripts.
    /// You can turn this off or leave it on.
    /// </summary>
    public Agents.Include_OutputLog_CachePath Include_OutputLog_CachePath { get; set; }

    /// <summary>
    /// Number of agents to execute concurrently when migrating data represented
    /// as this migration type but with project filters lifted.
    /// This process is different than 'Concurrent Items' .
    /// When this is 1, it means process one agent of agents at a time.
    /// </summary>
    public Agents.Concurrent_Agents Concurrent_Agents { get; init; }

    /// <summary>
    /// List of project filters to exclude as agents in migration.
    /// </summary>
    public Agents.Agents_Exclude Agents_Exclude { get; init; }

    /// <summary>
    /// List of project filters to as agents migration exclusively.
    /// </summary>
    public Agents.Agents_Include Agents_Include { get; init; }

    /// <summary>
    /// Each concrete engine streams its results as untyped objects; the caller decides how to
    /// consume them.
    /// </summary>
    public abstract IAsyncEnumerable<object> InvokeAsync(
      ILogger Logger,
      CancellationToken Token);
    /// <summary>
    /// Passes a default logger and an uncancellable token, so overrides must accept a default
    /// logger.
    /// </summary>
    public IAsyncEnumerable<object> InvokeAsync() =>
        InvokeAsync(default, default);
    /// <summary>
    /// Passes a default logger, leaving cancellation to the caller's token.
    /// </summary>
    public IAsyncEnumerable<object> InvokeAsync(
      CancellationToken Token) =>
        InvokeAsync(default, Token);
}
