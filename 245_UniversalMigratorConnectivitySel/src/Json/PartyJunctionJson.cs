/*
 * Reads a junction record linking a child account to a parent account; either side may be null.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record PartyJunctionJson : ExternalJsonBase
{
   public string? seltalio_pm__Child_Account__c { get; init; }

   public string? seltalio_pm__Parent_Account__c { get; init; }
}
