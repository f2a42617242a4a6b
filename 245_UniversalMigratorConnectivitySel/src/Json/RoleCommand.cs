/*
 * Carries the values of a role for an outgoing command: its matter, party, parent role, role and
 * subtype, plus free-text comments, each as an init-only string.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record RoleCommand : CommandBase
{
   public string seltalio_pm__Comments__c { get; init; }

   public string seltalio_pm__Matter__c { get; init; }

   public string seltalio_pm__Party__c { get; init; }

   public string seltalio_pm__Parent_Role__c { get; init; }

   public string seltalio_pm__Role__c { get; init; }

   public string seltalio_pm__Subtype__c { get; init; }
}
