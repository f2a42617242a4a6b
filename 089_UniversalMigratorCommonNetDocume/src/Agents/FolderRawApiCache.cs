/*
 * Keeps only raw entries whose extension, read as text, equals NdFileExtensions.Folder; all other
 * entries are excluded.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class FolderRawApiCache : RawNevApiFilterCache
{
    protected override bool Include(NevJson Input) => Input.Attributes.Ext.AsText().Equals(NdFileExtensions.Folder);
}
