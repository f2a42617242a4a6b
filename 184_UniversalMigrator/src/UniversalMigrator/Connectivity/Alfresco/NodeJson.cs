/*
 * Node record read from the API. It carries the node type, the name, the parent Id, the file and
 * folder flags, the creation and modification times and users, the aspect names, the content and
 * the raw property values. The debugger display shows the node type and the name.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Alfresco;

public record NodeJson:JsonBase, IHasPropertyValues
{
    public ImmutableArray<string>? AspectNames { get; init; }

    public DateTimeOffset? CreatedAt { get; init; }

    public UserReferenceJson? CreatedByUser { get; init; }

    public bool IsFile { get; init; }

    public bool IsFolder { get; init; }

    public DateTimeOffset? ModifiedAt { get; init; }

    public UserReferenceJson? ModifiedByUser { get; init; }

    public string? Name { get; init; }

    public string? NodeType { get; init; }

    public string?  ParentId { get; init; }

    /// <summary>
    /// Values stay as undecoded JsonElement entries keyed by property name, so a reader must check
    /// each element's JSON kind before converting it.
    /// </summary>
    public ImmutableDictionary<string, JsonElement>? Properties { get; init; } 

    public ContentJson? Content { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(this.NodeType)
            .Postfix.Add(this.Name)   ;
}
