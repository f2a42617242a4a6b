/*
 * Gives record types their own record type, adding nothing to the shared base.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record RecordTypeJson : RecordTypeJsonBase
{}
