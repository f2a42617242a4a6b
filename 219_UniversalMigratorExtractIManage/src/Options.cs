/*
 * Options record for the iManage extraction run. It has one Include_ setting per entity kind, from
 * user categories through document custom field values. InvokeAsync passes the whole record to a
 * new MigrationEngine and returns that engine's async stream of results. The two custom table id
 * options set their default ids in their constructors.
 */
using Framework;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.IManage;

public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
{
    public Include_UserCategory Include_UserCategory { get; init; }
    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
    public Include_User Include_User { get; init; }
    public Include_Contact Include_Contact { get; init; }
    public Include_Contact_CustomTableId Include_Contact_CustomTableId { get; init; }
    public Include_Matter Include_Matter { get; init; }
    public Include_Matter_CustomTableId Include_Matter_CustomTableId { get; init; }
    public Include_DocumentCategory Include_DocumentCategory { get; init; }
    public Include_DocumentFolder Include_DocumentFolder { get; init; }
    public Include_DocumentFile Include_DocumentFile { get; init; }
    public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }
    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }
    public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; }
    public Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { get; init; }

    /// <summary>
    /// A new engine is built on every call, so no engine state carries over between runs made from
    /// the same options. The logger and token are passed through unchanged.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}

/// <summary>
/// Defaults to table id 1. It is set in the constructor, and object initializers run after
/// constructors, so a configured value still overrides it.
/// </summary>
public record Include_Contact_CustomTableId : EngineOption<int>
{
    public Include_Contact_CustomTableId()
    {
        Value = 1;
    }
}

/// <summary>
/// Defaults to table id 2, by the same constructor pattern as the contact option, so a supplied
/// value replaces it.
/// </summary>
public record Include_Matter_CustomTableId : EngineOption<int>
{
    public Include_Matter_CustomTableId()
    {
        Value = 2;
    }
}
