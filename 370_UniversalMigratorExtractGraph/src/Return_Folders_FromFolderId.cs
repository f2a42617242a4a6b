/*
 * Two records with no members of their own: an option, and a filter whose one value is a named
 * tuple pairing a drive id with a folder id.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph;
#pragma warning disable CS1591, CS0618, CS0618
public record Return_Folders_FromFolderId
:ActivateEngineOption
{

}
public record Return_Folders_FromFolderId_Filter
:Include_Value<(
  string DriveId,
  string FolderId
)>
{

}
#pragma warning restore CS1591, CS0618, CS0618
