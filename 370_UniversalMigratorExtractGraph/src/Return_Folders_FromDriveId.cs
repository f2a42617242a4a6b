/*
 * Three records with no members of their own: an option, a filter holding one string, and a result
 * that carries a nullable immutable array of Graph DriveItem objects.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Folders_FromDriveId
:ActivateEngineOption
{

}
public record Return_Folders_FromDriveId_Filter
:Include_Value<string>
{

}
public record Return_Folders_FromDriveId_Results
:ReturnResult<System.Collections.Immutable.ImmutableArray<Microsoft.Graph.Models.DriveItem>?>
{
  public Return_Folders_FromDriveId_Results(){}

  /// <summary>
  /// SetsRequiredMembers lets this copy constructor, which record cloning and with-expressions
  /// call, compile without setting the base result's required members again.
  /// </summary>
  [global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
  protected Return_Folders_FromDriveId_Results(Return_Folders_FromDriveId_Results original) : base(original)
  {
  }
}
#pragma warning restore CS1591, CS0618, CS0618
