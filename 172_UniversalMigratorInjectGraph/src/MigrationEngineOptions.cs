/*
 * Holds the option values for an injection run: authorization sources and cache paths, insert and
 * update switches, and which entity kinds to include. InvokeAsync starts the run by passing this
 * record to a new MigrationEngine, whose results come back as an async stream. ToString and
 * PrintMembers write the record as text in the usual record form, listing every property after any
 * base members.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Inject.Graph;

public record MigrationEngineOptions
    : InjectorEngineOptionsBase
{
    /// <summary>
    /// None of these properties has an initializer, so any that an object initializer leaves out
    /// keeps its type's default value.
    /// </summary>
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Authorization_Browser Authorization_Browser { get; init; }
    public Authorization_ServiceTokenCsv Authorization_ServiceTokenCsv { get; init; }
    public Authorization_ServiceTokens<ServiceAccountApiClientToken> Authorization_ServiceTokens { get; init; }
    public Authorization_ServiceTokenCsv_CachePath Authorization_ServiceTokenCsv_CachePath { get; init; }
    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
    public Data_Insert Data_Insert { get; init; }
    public Data_Update Data_Update { get; init; }
    public Include_User Include_User { get; init; }
    public Include_Matter Include_Matter { get; init; }
    public Include_DocumentFolder Include_DocumentFolder { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }

    /// <summary>
    /// Each call builds a fresh MigrationEngine, so no engine state carries over between runs. The
    /// caller's logger and cancellation token are passed straight through.
    /// </summary>
    public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token)
        => new MigrationEngine()
            .InvokeAsync(this, Logger, Token);

    public override string ToString()
    {
        var s = new System.Text.StringBuilder();

        s.Append("MigrationEngineOptions { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');

        return s.ToString();
    }

    /// <summary>
    /// Every property is written, whether or not it is set. Appending a null object adds nothing,
    /// so an unset option shows as "Name = " with an empty value.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // The separator is added only when the base wrote members, so the first entry here never
        // starts with a comma.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("Authorization_Shard = ");
        builder.Append((object?)Authorization_Shard);
       
        builder.Append(", Authorization_Browser = ");
        builder.Append((object?)Authorization_Browser);

        builder.Append(", Authorization_ServiceTokenCsv = ");
        builder.Append((object?)Authorization_ServiceTokenCsv);
       

        builder.Append(", Authorization_ServiceTokens = ");
        builder.Append((object?)Authorization_ServiceTokens);
       
        builder.Append(", Authorization_ServiceTokenCsv_CachePath = ");
        builder.Append((object?)Authorization_ServiceTokenCsv_CachePath);
        

        builder.Append(", Authorization_UrlInvoker_CachePath = ");
        builder.Append((object?)Authorization_UrlInvoker_CachePath);
    
        builder.Append(", Authorization_ApiClients = ");
        builder.Append((object?)Authorization_ApiClients);

        builder.Append(", Data_Insert = ");
        builder.Append((object?)Data_Insert);

        builder.Append(", Data_Update = ");
        builder.Append((object?)Data_Update);

        builder.Append(", Include_User = ");
        builder.Append((object?)Include_User);
       
        builder.Append(", Include_Matter = ");
        builder.Append((object?)Include_Matter);
        
        builder.Append(", Include_DocumentFolder = ");
        builder.Append((object?)Include_DocumentFolder);
       
        builder.Append(", Include_DocumentFile = ");
        builder.Append((object?)Include_DocumentFile);
       
        // Returns true because members were appended, which makes ToString add a space before the
        // closing brace.
        return true;
    }
}
