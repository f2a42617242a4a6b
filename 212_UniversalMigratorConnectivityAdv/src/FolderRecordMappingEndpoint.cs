/*
 * Endpoint for FolderRecordMappingJson records; it gives EndpointBase the literal
 * advpm__Folder_Record_Mapping__c table name rather than an EndpointTables entry.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class FolderRecordMappingEndpoint : EndpointBase<FolderRecordMappingJson, ApiClient>
{
    public FolderRecordMappingEndpoint() : base("advpm__Folder_Record_Mapping__c")
    {
    }
}
