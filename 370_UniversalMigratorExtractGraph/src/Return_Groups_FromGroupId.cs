/*
 * Three records with no members of their own: an option, a filter holding one string, and a result
 * that carries a nullable immutable array of Graph Group objects.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Groups_FromGroupId
:ActivateEngineOption
{

}
public record Return_Groups_FromGroupId_Filter
:Include_Value<string>
{

}
/// <summary>
/// Because the array type is nullable, the result can hold null as a value distinct from an empty
/// array.
/// </summary>
public record Return_Groups_FromGroupId_Results
:ReturnResult<System.Collections.Immutable.ImmutableArray<Microsoft.Graph.Models.Group>?>
{
  public Return_Groups_FromGroupId_Results(){}

  [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  protected Return_Groups_FromGroupId_Results(Return_Groups_FromGroupId_Results original) : base(original)
  {
  }
}
#pragma warning restore CS1591, CS0618, CS0618
