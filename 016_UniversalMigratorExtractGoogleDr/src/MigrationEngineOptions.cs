/*
 * Holds the settings for one Google Drive extraction run and starts it. Each init-only property
 * carries one option record. InvokeAsync hands this whole record to a newly created
 * MigrationEngine and returns the sequence that engine produces. ToString and PrintMembers render
 * every option into a single line. A new property shows up in that text only if a matching
 * name/value block is also added to PrintMembers.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.GoogleDrive;

public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
    public Authorization_Browser Authorization_Browser { get; init; }
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
    public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
    public Authorization_RefreshTokens Authorization_RefreshTokens { get; init; }
    public Concurrent_Http_Requests Concurrent_Http_Requests { get; init; }
    /// <summary>
    /// Unlike the other properties, this option wraps a nullable ImmutableArray of Include_Content
    /// values in Authorization_Scope, so a null array and an empty array are distinct values here.
    /// </summary>
    public Authorization_Scope<ImmutableArray<Include_Content>?> Include_Content { get; init; }
    public Return_Drives_FromMe Return_Drives_FromMe { get; init; }
    public Return_Drives_FromOrganization Return_Drives_FromOrganization { get; init; }
    public Return_Folders_FromFolderId Return_Folders_FromFolderId { get; init; }
    public Return_Folders_FromFolderId_Filter Return_Folders_FromFolderId_Filter { get; init; }
    public Include_User Include_User { get; init; }
    public Include_DocumentDrive Include_DocumentDrive { get; init; }
    public Include_DocumentFolder Include_DocumentFolder { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }
    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
    public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
    public Include_DocumentShortcut Include_DocumentShortcut { get; init; }

    /// <summary>
    /// Each call builds a separate MigrationEngine and passes this options record, the logger and
    /// the cancellation token straight through. Nothing here enumerates the returned sequence.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);

    /// <summary>
    /// Uses the fixed name MigrationEngineOptions rather than the runtime type, so a derived record
    /// that does not override ToString still prints this name. The space before the closing brace
    /// is added only when PrintMembers reports that it wrote something, giving text such as
    /// "MigrationEngineOptions { Authorization_Browser = ..., Include_DocumentShortcut = ... }".
    /// </summary>
    public override string ToString()
    {
        var sb = new StringBuilder();

        sb.Append(nameof(MigrationEngineOptions));

        sb.Append(" { ");

        if (PrintMembers(sb))
        {
            sb.Append(' ');
        }

        sb.Append('}');

        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The base record's members are written first, and ", " follows only if the base wrote
        // any, so an empty base leaves no leading comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Authorization_Browser));
        builder.Append(" = ");
        // Append(object) writes the value's ToString; a null option writes nothing, leaving
        // "Authorization_Browser = " with an empty value.
        builder.Append(Authorization_Browser);
        builder.Append(", ");

        builder.Append(nameof(Authorization_Shard));
        builder.Append(" = ");
        builder.Append(Authorization_Shard);
        builder.Append(", ");

        builder.Append(nameof(Authorization_ApiClients));
        builder.Append(" = ");
        builder.Append(Authorization_ApiClients);
        builder.Append(", ");

        builder.Append(nameof(Authorization_AccessTokens));
        builder.Append(" = ");
        builder.Append(Authorization_AccessTokens);
        builder.Append(", ");

        builder.Append(nameof(Authorization_RefreshTokens));
        builder.Append(" = ");
        builder.Append(Authorization_RefreshTokens);
        builder.Append(", ");

        builder.Append(nameof(Concurrent_Http_Requests));
        builder.Append(" = ");
        builder.Append(Concurrent_Http_Requests);
        builder.Append(", ");

        builder.Append(nameof(Include_Content));
        builder.Append(" = ");
        builder.Append(Include_Content);
        builder.Append(", ");

        builder.Append(nameof(Return_Drives_FromMe));
        builder.Append(" = ");
        builder.Append(Return_Drives_FromMe);
        builder.Append(", ");

        builder.Append(nameof(Return_Drives_FromOrganization));
        builder.Append(" = ");
        builder.Append(Return_Drives_FromOrganization);
        builder.Append(", ");

        builder.Append(nameof(Return_Folders_FromFolderId));
        builder.Append(" = ");
        builder.Append(Return_Folders_FromFolderId);
        builder.Append(", ");

        builder.Append(nameof(Return_Folders_FromFolderId_Filter));
        builder.Append(" = ");
        builder.Append(Return_Folders_FromFolderId_Filter);
        builder.Append(", ");


        builder.Append(nameof(Include_User));
        builder.Append(" = ");
        builder.Append(Include_User);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentDrive));
        builder.Append(" = ");
        builder.Append(Include_DocumentDrive);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentFolder));
        builder.Append(" = ");
        builder.Append(Include_DocumentFolder);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentFile));
        builder.Append(" = ");
        builder.Append(Include_DocumentFile);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentFileVersion));
        builder.Append(" = ");
        builder.Append(Include_DocumentFileVersion);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentContent_CachePath));
        builder.Append(" = ");
        builder.Append(Include_DocumentContent_CachePath);
        builder.Append(", ");

        builder.Append(nameof(Include_DocumentShortcut));
        builder.Append(" = ");
        // The last member has no trailing ", ". Any option added after it needs a separator
        // appended here first.
        builder.Append(Include_DocumentShortcut);

        // Always true because every member is written unconditionally, which makes ToString add
        // the space before the closing brace.
        return true;
    }
}
