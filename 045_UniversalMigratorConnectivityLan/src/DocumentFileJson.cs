/*
 * Immutable record for one document file's metadata as read from JSON, with the long key taken
 * from the "DocumentId" property. Besides links to client, binder, category, state, policy and
 * owner ids, it carries the file's size, name, type, external path, version and first-revision
 * creation date.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LandeDex;

public record DocumentFileJson : JsonRecord<long>
{
    /// <summary>
    /// The JSON field "DocumentId" binds to the inherited Id, so the record's key is the document
    /// id.
    /// </summary>
    [JsonPropertyName("DocumentId")]
    public override long         Id { get; init; }
    public long                 ClientId { get; init; }
    public long                 BinderNodeId { get; init; }
    public long                 BinderId { get; init; }
    public long                 DocCatId { get; init; }
    public long                 DocStateId { get; init; }
    public long                 PolicyId { get; init; }
    public long                 DVersion { get; init; }
    /// <summary>
    /// Creation date and time arrive as separate values and are kept apart here.
    /// </summary>
    public DateOnly             Rev1CreateDate { get; init; }
    public TimeOnly             Rev1CreateTime { get; init; }
    public long                 DocFileSize { get; init; }
    public string               DocName { get; init; }
    public string               DocType { get; init; }
    public string               ExtPath { get; init; }
    public long                 OwnerId { get; init; }
}
