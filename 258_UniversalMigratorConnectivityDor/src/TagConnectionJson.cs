namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// They're typically non-nullable from source API, but they might become nullable from destination API.
/// </summary>
public record TagConnectionJson : JsonBase, IHasId<string>, IHasContactId
{
  /// <summary>
  /// 
  /// <para>json::taginitemconnection.ItemTagConnectionId</para>
  /// </summary>
  public string ItemTagConnectionId { get; init; }
  /// <summary>
  /// 
  /// <para>json::taginitemconnection.CaseTagmasterId</para>
  /// </summary>
  public string TagId { get; init; }
  /// <summary>
  /// <para>json::taginitemconnection.ItemId</para>
  /// <para>model::TagConnection.ContactId</para>
  /// </summary>
  public string ItemId { get; init; }
  /// <summary>
  /// 
  /// <para>json::taginitemconnection.TagItemType</para>
  /// </summary>
  public string Type { get; init; }
  /// <summary>
  /// These dates are nullable here, unlike the non-nullable dates on ResourceJson.
  /// </summary>
  public DateTimeOffset? DateCreated { get; init; }
  public DateTimeOffset? DateModified { get; init; }

  /// <summary>
  /// Explicit implementation, so the generic Id always reads the connection id rather than the tag
  /// or item id.
  /// </summary>
  string IHasId<string>.Id => ItemTagConnectionId;
  /// <summary>
  /// ContactId is an alias for ItemId, so reading or initialising either one sets the same stored
  /// value.
  /// </summary>
  string IHasContactId.ContactId
  {
    get => ItemId;
    // Initialising ContactId through the interface writes ItemId.
    init => ItemId = value;
  }
}
