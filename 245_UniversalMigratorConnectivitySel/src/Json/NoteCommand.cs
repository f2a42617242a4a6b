/*
 * Defines the note record sent as a command, built on the shared Salesforce base command type. It
 * has one init-only property per target field, so an instance is filled once through an object
 * initializer and then left unchanged.
 */
using UniversalMigrator.Connectivity.SalesForceBase.Json;




namespace UniversalMigrator.Connectivity.Seltalio.Json;



public record NoteCommand : CommandBase
{
   public string Name { get; init; }

   public string OwnerId { get; init; }

   public string seltalio_pm__lit_Account__c { get; init; }

   public string seltalio_pm__lit_Damage__c { get; init; }

   public string seltalio_pm__lit_Expense__c { get; init; }

   public string seltalio_pm__lit_Insurance__c { get; init; }

   public string seltalio_pm__lit_Intake__c { get; init; }

   public string seltalio_pm__lit_Matter__c { get; init; }

   public string seltalio_pm__lit_Negotiation__c { get; init; }

   public string seltalio_pm__lit_Note__c { get; init; }

   /// <summary>
   /// The privacy flag is the only boolean here, so if it is not set it stays false, while unset
   /// string lookups stay null.
   /// </summary>
   public bool seltalio_ext__Private__c { get; init; }


   public string seltalio_pm__lit_Referral__c { get; init; }

   public string seltalio_pm__lit_Request__c { get; init; }

   public string seltalio_pm__lit_Resolution__c { get; init; }

   public string seltalio_pm__lit_Role__c { get; init; }

   public string seltalio_pm__lit_Time_Entry__c { get; init; }

   public string seltalio_pm__lit_Topic__c { get; init; }
}
