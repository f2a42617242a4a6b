namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Record for a file or folder attached to a case, keyed by ResourceId through IHasId and grouped
/// by CaseId.
/// </summary>
public record ResourceJson : JsonBase, IHasId<string>, IHasCaseId
{
  /// <summary>
  /// <para>model::Resource.CaseId</para>
  /// <para>json::resource.CaseId</para>
  /// </summary>
  public string CaseId { get; init; }
  /// <summary>
  /// <para>model::Resource.ResourceId</para>
  /// <para>json::resource.ResourceId</para>
  /// </summary>
  public string ResourceId { get; init; }
  /// <summary>
  /// <para>model::Resource.ParentResourceId</para>
  /// <para>json::resource.ResourceParentId</para>
  /// </summary>
  public string ParentResourceId { get; init; }
  /// <summary>
  /// <para>model::Resource.Name</para>
  /// <para>json::resource.ResourceText</para>
  /// </summary>
  public string Name { get; init; }
  /// <summary>
  /// <para>model::Resource.ResourceType</para>
  /// <para>json::resource.ResourceTypeName</para>
  /// </summary>
  public ResourceJsonType ResourceType { get; init; }
  /// <summary>
  /// <para>model::Resource.Size</para>
  /// <para>json::resource.Size</para>
  /// </summary>
  public long Size { get; init; }
  /// <summary>
  /// <para>model::Resource.KeyPath</para>
  /// <para>json::resource.S3objkey</para>
  /// </summary>
  public string S3ObjKey { get; init; }
  /// <summary>
  /// <para>model::Resource.KeyPath</para>
  /// <para>json::resource.urlrefLink</para>
  /// </summary>
  public string UrlRefLink { get; init; }
  /// <summary>
  /// <para>model::Resource.DateCreated</para>
  /// <para>json::resource.DateCreatedOn</para>
  /// </summary>
  public DateTimeOffset DateCreated { get; init; }
  /// <summary>
  /// <para>model::Resource.DateModified</para>
  /// <para>json::resource.ModifiedDateTime</para>
  /// </summary>
  public DateTimeOffset DateModified { get; init; }

  /// <summary>
  /// Appends the resource type and then the name to the base summary, so a debugger shows what kind
  /// of item it is before its name.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    // The base builder is extended rather than replaced, so whatever the base adds comes first.
    var Display = base.GetDebuggerDisplayBuilder(Builder);

    return Display.Type.Add(ResourceType).Data.Add(Name);
  }

  /// <summary>
  /// Explicit implementation, so the generic Id is reachable only through the interface and always
  /// mirrors ResourceId.
  /// </summary>
  string IHasId<string>.Id => ResourceId;
}
