namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// They're typically non-nullable from source API, but they might become nullable from destination API.
/// </summary>
public record TagJson : JsonBase, IHasId<string>
{
  /// <summary>
  /// <para>json::casetagmaster.CaseTagmasterId</para>
  /// <para>model::Tag.TagId</para>
  /// </summary>
  public string TagId { get; init; }
  /// <summary>
  /// <para>json::casetagmaster.TagColor</para>
  /// <para>model::Tag.Color</para>
  /// </summary>
  public string Color { get; init; }
  /// <summary>
  /// <para>json::casetagmaster.TagText</para>
  /// <para>model::Tag.Title</para>
  /// </summary>
  public string Title { get; init; }
  /// <summary>
  /// <para>json::casetagmaster.DateCreatedOn</para>
  /// <para>model::Tag.DateCreated</para>
  /// </summary>
  public DateTimeOffset? DateCreated { get; init; }
  /// <summary>
  /// <para>json::casetagmaster.ModifiedDateTime</para>
  /// <para>model::Tag.DateModified</para>
  /// </summary>
  public DateTimeOffset? DateModified { get; init; }

  /// <summary>
  /// The summary shows the tag title only; the color is left out.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    var Display = base.GetDebuggerDisplayBuilder(Builder);

    return Display.Data.Add(Title);
  }

  /// <summary>
  /// Explicit implementation, so generic lookups by Id use TagId.
  /// </summary>
  string IHasId<string>.Id => TagId;
}
