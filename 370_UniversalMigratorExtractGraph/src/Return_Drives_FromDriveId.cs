/*
 * Three records with no members of their own: an option, a filter holding one string, and a result
 * that carries a nullable immutable array of Graph Drive objects.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Drives_FromDriveId
:ActivateEngineOption
{

}
public record Return_Drives_FromDriveId_Filter
:Include_Value<string>
{

}
public record Return_Drives_FromDriveId_Results
:ReturnResult<System.Collections.Immutable.ImmutableArray<Microsoft.Graph.Models.Drive>?>
{
  /// <summary>
  /// Written out because declaring the copy constructor below removes the parameterless constructor
  /// the compiler would otherwise generate.
  /// </summary>
  public Return_Drives_FromDriveId_Results(){}

  [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  protected Return_Drives_FromDriveId_Results(Return_Drives_FromDriveId_Results original) : base(original)
  {
  }
}
#pragma warning restore CS1591, CS0618, CS0618
