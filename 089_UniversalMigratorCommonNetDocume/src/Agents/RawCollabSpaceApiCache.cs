/*
 * Applies the same filter as CollabSpaceRawApiCache: keeps only entries whose extension text
 * equals NdFileExtensions.ColabSpace.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class RawCollabSpaceApiCache : RawNevApiFilterCache
{
    protected override bool Include(NevJson Input) => Input.Attributes.Ext.AsText().Equals(NdFileExtensions.ColabSpace);
}
