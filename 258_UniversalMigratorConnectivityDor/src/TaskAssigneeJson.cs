namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// They're typically non-nullable from source API, but they might become nullable from destination API.
/// </summary>
public record TaskAssigneeJson : JsonBase, IHasId<string>, IHasCaseTaskId
{
  /// <summary>
  /// <para>json::TaskAssignee.TaskAssigneeGuid</para>
  /// <para>model::TaskAssignee.TaskAssigneeId</para>
  /// </summary>
  public string TaskAssigneeId { get; init; }
  /// <summary>
  /// <para>json::TaskAssignee.CaseTaskGuid</para>
  /// <para>model::TaskAssignee.CaseTaskId</para>
  /// </summary>
  public string CaseTaskId { get; init; }
  /// <summary>
  /// <para>json::TaskAssignee.AssignedTo</para>
  /// <para>model::TaskAssignee.UserAssigned</para>
  /// </summary>
  public string UserAssigned { get; init; }
  /// <summary>
  /// <para>json::TaskAssignee.DateCreatedOn</para>
  /// <para>model::TaskAssignee.DateCreated</para>
  /// </summary>
  public DateTimeOffset DateCreated { get; init; }
  /// <summary>
  /// <para>json::TaskAssignee.ModifiedDateTime</para>
  /// <para>model::TaskAssignee.DateModified</para>
  /// </summary>
  public DateTimeOffset DateModified { get; init; }

  /// <summary>
  /// The summary shows the assigned user, which identifies the row more readily than its id.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  {
    var Display = base.GetDebuggerDisplayBuilder(Builder);

    return Display.Data.Add(UserAssigned);
  }

  /// <summary>
  /// Explicit implementation, so generic lookups by Id use TaskAssigneeId rather than CaseTaskId.
  /// </summary>
  string IHasId<string>.Id => TaskAssigneeId;
}
