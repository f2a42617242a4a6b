/*
 * Keeps the raw items whose extension text equals the Workspace extension.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class WorkspaceRawApiCache : RawNevApiFilterCache
{
	protected override bool Include(NevJson Input)
	{
		return Input.Attributes.Ext
				.AsText().Equals([NdFileExtensions.Workspace]);
	}
}
