/*
 * Carries what is known about one item reached while walking SharePoint content. That covers the
 * Graph site, drive and drive item, an optional version with its index and stream source, and the
 * optional list, list item and column. It also holds the folder names and objects that lead to the
 * item. Contexts are immutable records, so a changed context is a copy made with a "with"
 * expression.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph.Agents;

record DocumentFileContext : DisplayRecord
{
    /// <summary>
    /// Kept out of JSON output, so serializing a context for display leaves the clients out.
    /// </summary>
    [JsonIgnore]
    public ImmutableArray<ApiClient> ApiClients { get; init; }

    public DocumentFileContext(ImmutableArray<ApiClient> ApiClients)
    {
        this.ApiClients = ApiClients;
    }

    public required ImmutableArray<string> FolderPath { get; init; }

    public required ImmutableArray<object> ObjectPath { get; init; }

    public required object? Content { get; init; }

    public required object? Parent { get; init; }

    public required Site Site { get; init; }

    public required Drive Drive { get; init; }

    public required SharepointIds? DriveSharepointIds { get; init; }

    public required DriveItem DriveItem { get; init; }

    public required DriveItemVersion? DriveItemVersion { get; init; }

    public required long? DriveItemVersionIndex { get; init; }

    public required object? DriveItemVersionStreamSource { get; init; }

    public required List? List { get; init; }

    public required ListItem? ListItem { get; init; }

    public required ColumnDefinition? ListColumn { get; init; }

    /// <summary>
    /// The debugger text adds the runtime type of Content and the folder path joined into one path
    /// string.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Content?.GetType()?.GetFriendlyName())
            .Data.Add(((IEnumerable<string>)FolderPath).JoinPath());
    }
}
