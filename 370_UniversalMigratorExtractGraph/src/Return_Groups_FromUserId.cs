/*
 * Three records with no members of their own: an option, a filter holding one string, and a result
 * carrying a nullable immutable array of Graph Group objects.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Groups_FromUserId
:ActivateEngineOption
{

}
public record Return_Groups_FromUserId_Filter
:Include_Value<string>
{

}
public record Return_Groups_FromUserId_Results
:ReturnResult<System.Collections.Immutable.ImmutableArray<Microsoft.Graph.Models.Group>?>
{
  /// <summary>
  /// Needed so callers can still use new without arguments, since the copy constructor suppresses
  /// the implicit one.
  /// </summary>
  public Return_Groups_FromUserId_Results(){}

  [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  protected Return_Groups_FromUserId_Results(Return_Groups_FromUserId_Results original) : base(original)
  {
  }
}
#pragma warning restore CS1591, CS0618, CS0618
