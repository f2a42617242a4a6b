/*
 * Binds the base picklist cache to the Note table's Topic picklist without adding any named items.
 */
using UniversalMigrator.Connectivity.Seltalio;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class NoteCategoryPicklistCache : PicklistItemApiCache
{
    public NoteCategoryPicklistCache() : base(EndpointTables.Note, EndpointTablePicklists.Note_Topic)
    {
    }
}
