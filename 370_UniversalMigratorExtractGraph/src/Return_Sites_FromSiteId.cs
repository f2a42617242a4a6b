/*
 * Three records with no members of their own: an option, a filter holding one string, and a result
 * carrying a nullable immutable array of Graph Site objects.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Sites_FromSiteId
:ActivateEngineOption
{

}
public record Return_Sites_FromSiteId_Filter
:Include_Value<string>
{

}
public record Return_Sites_FromSiteId_Results
:ReturnResult<System.Collections.Immutable.ImmutableArray<Microsoft.Graph.Models.Site>?>
{
  public Return_Sites_FromSiteId_Results(){}

  /// <summary>
  /// Protected copy constructor: it passes the original to the base copy, and SetsRequiredMembers
  /// marks the required members as already set.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  protected Return_Sites_FromSiteId_Results(Return_Sites_FromSiteId_Results original) : base(original)
  {
  }
}
#pragma warning restore CS1591, CS0618, CS0618
