/*
 * Reads role records from JSON with the same fields as the role command plus an intake lookup, and
 * every property is nullable so missing values stay null.
 */
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record RoleJson : ExternalJsonBase
{
   public string? seltalio_pm__Comments__c { get; init; }

   /// <summary>
   /// Only the matter, intake and party lookups go through SalesforceIdConverter; the parent role
   /// and the other text fields are read as they are.
   /// </summary>
   [JsonConverter(typeof(SalesforceIdConverter))]
   public string? seltalio_pm__Matter__c { get; init; }

   [JsonConverter(typeof(SalesforceIdConverter))]
   public string? seltalio_pm__Intake__c { get; init; }

   [JsonConverter(typeof(SalesforceIdConverter))]
   public string? seltalio_pm__Party__c { get; init; }

   public string? seltalio_pm__Parent_Role__c { get; init; }

   public string? seltalio_pm__Role__c { get; init; }

   public string? seltalio_pm__Subtype__c { get; init; }
}
