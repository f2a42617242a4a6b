/*
 * Keeps only raw entries whose extension is absent from NdFileExtensions.All; any extension listed
 * there is filtered out.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class DocumentRawApiCache : RawNevApiFilterCache
{
    protected override bool Include(NevJson Input) => !NdFileExtensions.All.Contains(Input.Attributes.Ext);
}
