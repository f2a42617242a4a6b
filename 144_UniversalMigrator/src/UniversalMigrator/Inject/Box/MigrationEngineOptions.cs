/*
 * Options record for the Box injector. It holds authorization sources, the insert and update
 * switches, and include filters. Calling InvokeAsync hands the record to a new MigrationEngine.
 * ToString and PrintMembers replace the record's generated text so that base members print first,
 * followed by each option here by name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Engine;
using Framework;
using System.Text;
using System.Threading;
using System.Collections.Generic;

namespace UniversalMigrator.Inject.Box;

public record MigrationEngineOptions :
    InjectorEngineOptionsBase
{
    /// <inheritdoc/>
    public override IAsyncEnumerable<object?> InvokeAsync(ILogger Logger, CancellationToken Token)
        => new MigrationEngine().InvokeAsync(this, Logger, Token);

    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Browser Authorization_Browser { get; init; }

    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

    /// <summary>
    /// These are the same option types that Agent requires for filtering and grouping its action
    /// plan.
    /// </summary>
    public Data_Insert Data_Insert { get; init; }

    public Data_Update Data_Update { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

    public Include_User Include_User { get; init; }

    public Include_DocumentFolder Include_DocumentFolder { get; init; }

    public Include_DocumentFile Include_DocumentFile { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {            
        var Result = new StringBuilder();
        Result.Append(nameof(MigrationEngineOptions));
        Result.Append(" {");
        // PrintMembers here always returns true, so a space always comes before the closing brace,
        // as in "MigrationEngineOptions { Data_Insert = ... }".
        if (PrintMembers(Result)) Result.Append(" ");
        Result.Append("}");
        return Result.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base reports that it wrote members, so no leading
        // comma appears when the base prints nothing.
        if (base.PrintMembers(builder)) builder.Append(", ");
        builder.Append($"{nameof(Authorization_Shard)} = ");
        builder.Append(Authorization_Shard);
        builder.Append(", ");
        builder.Append($"{nameof(Authorization_Browser)} = ");
        builder.Append(Authorization_Browser);
        builder.Append(", ");
        builder.Append($"{nameof(Authorization_ApiClients)} = ");
        builder.Append(Authorization_ApiClients);
        builder.Append(", ");
        builder.Append($"{nameof(Authorization_AccessTokens)} = ");
        builder.Append(Authorization_AccessTokens);
        builder.Append(", ");
        builder.Append($"{nameof(Data_Insert)} = ");
        builder.Append(Data_Insert);
        builder.Append(", ");
        builder.Append($"{nameof(Data_Update)} = ");
        builder.Append(Data_Update);
        builder.Append(", ");
        builder.Append($"{nameof(Include_UserCategory)} = ");
        builder.Append(Include_UserCategory);
        builder.Append(", ");
        builder.Append($"{nameof(Include_UserCategoryParticipatingUser)} = ");
        builder.Append(Include_UserCategoryParticipatingUser);
        builder.Append(", ");
        builder.Append($"{nameof(Include_User)} = ");
        builder.Append(Include_User);
        builder.Append(", ");
        builder.Append($"{nameof(Include_DocumentFolder)} = ");
        builder.Append(Include_DocumentFolder);
        builder.Append(", ");
        builder.Append($"{nameof(Include_DocumentFile)} = ");
        builder.Append(Include_DocumentFile);
        // Returns true because members were always appended, which makes ToString add its trailing
        // space.
        return true;
    }
}
