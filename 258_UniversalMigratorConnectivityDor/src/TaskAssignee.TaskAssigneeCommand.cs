/*
 * Builds the content for a task-assignee command by taking the base content and adding
 * UserAssigned through AddCustom, with keys from JsonFields.TaskAssigneeJson.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record TaskAssigneeCommand : JsonCommandBase
{
  ///<inheritdoc cref="TaskAssigneeJson"/>
  public Optional<string> UserAssigned { get; init; } = new Optional<string>();

  protected override ExpandoObject GetNextContent()
  {
    var Keys = JsonFields.TaskAssigneeJson;

    var Ini = base.GetNextContent();
    return Ini.AddCustom(UserAssigned, Keys, nameof(UserAssigned));
  }
}
